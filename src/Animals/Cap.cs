/*
 * Extends ZvieraNakupnehoTrhu with a flat set of extra columns, grouped by prefixes such as OT,
 * MA, MM, MO, OM and OO that repeat similar fields for each group. Unlike Baran, Cap stores the
 * OTKROKR/OTPODNIK/OTSTADO and MAKROKR/MAPODNIK/MASTADO parts as separate settable strings rather
 * than cutting them out of a combined string. Nothing here can throw on short input. The class has
 * no logic: every member is an auto-property that keeps its type's default until a caller assigns
 * it.
 */
using System;

namespace DradaLix.Animals
{
    public class Cap : ZvieraNakupnehoTrhu
    {
        public string NAZSTCHOV { get; set; }

        public string NAZPODCHOV { get; set; }

        public string DCHMENO { get; set; }

        public string DCHADR { get; set; }

        public string JEDCIS { get; set; }

        public string KODPLE { get; set; }

        public string PLEMENO { get; set; }

        public string NAZB { get; set; }

        public string ROH { get; set; }

        public string PREDKROKR { get; set; }

        public string PREDPODNIK { get; set; }

        public string PREDSTADO { get; set; }

        public string PREDSTNAZ { get; set; }

        public string PRDCHMENO { get; set; }

        public string PRDCHADR { get; set; }

        public double KDPrir { get; set; }

        public string HVPORPR { get; set; }

        public string BINTRASTU { get; set; }

        public double CENABON { get; set; }

        /// <summary>
        /// Stored directly rather than derived, so setting one of OTKROKR, OTPODNIK and OTSTADO
        /// leaves the other two unchanged.
        /// </summary>
        public string OTKROKR { get; set; }

        public string OTPODNIK { get; set; }

        public string OTSTADO { get; set; }

        public string OTROH { get; set; }

        public string OTNAZLIN { get; set; }

        public string OTSURV { get; set; }

        public string OTPK { get; set; }

        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue rather than null; check for
        /// that value before formatting or comparing.
        /// </summary>
        public DateTime OTDATNAR { get; set; }

        public string OTKROKRNAR { get; set; }

        public string OTPODNIKNA { get; set; }

        public string OTSTADONAR { get; set; }

        public string OTNAZPODNA { get; set; }

        public string OTNAZSTNAR { get; set; }

        public string MAKROKR { get; set; }

        public string MAPODNIK { get; set; }

        public string MASTADO { get; set; }

        public string MAROH { get; set; }

        public string MASURV { get; set; }

        public string MAPK { get; set; }

        /// <summary>
        /// Same DateTime.MinValue default as OTDATNAR when unset.
        /// </summary>
        public DateTime MADATNAR { get; set; }

        public string MAMUROK { get; set; }

        public string MAMAXUL { get; set; }

        public string MAHVPORML { get; set; }

        /// <summary>
        /// The numeric columns in this group and in the MM and MO groups are plain doubles, so a
        /// missing value reads as 0 and cannot be told apart from a real zero.
        /// </summary>
        public double MAMLIE { get; set; }

        public double MATUK { get; set; }

        public double MATPER { get; set; }

        public double MABIEL { get; set; }

        public double MABPER { get; set; }

        public double MALAK { get; set; }

        public double MALPER { get; set; }

        public double MAINREPR { get; set; }

        /// <summary>
        /// The MM, MO, OM and OO prefixes match member names of RodokmenTypRodica.
        /// </summary>
        public string MMROH { get; set; }

        public string MMNAZLIN { get; set; }

        public string MMPK { get; set; }

        public string MMMUR { get; set; }

        public string MMMUL { get; set; }

        public double MMMLIE { get; set; }

        public double MMTUK { get; set; }

        public double MMTPER { get; set; }

        public double MMBIEL { get; set; }

        public double MMBPER { get; set; }

        public double MMLAK { get; set; }

        public double MMLPER { get; set; }

        public string OMROH { get; set; }

        public string OMNAZLIN { get; set; }

        public string OMPK { get; set; }

        public string OMKROKRNAR { get; set; }

        public string OMPODNIKNA { get; set; }

        public string OMSTADONAR { get; set; }

        public string OMNAZSTNAR { get; set; }

        public string MOROH { get; set; }

        public string MONAZLIN { get; set; }

        public string MOPK { get; set; }

        public string MOMUR { get; set; }

        public string MOMUL { get; set; }

        public double MOMLIE { get; set; }

        public double MOTUK { get; set; }

        public double MOTPER { get; set; }

        public double MOBIEL { get; set; }

        public double MOBPER { get; set; }

        public double MOLAK { get; set; }

        public double MOLPER { get; set; }

        public string OOROH { get; set; }

        public string OONAZLIN { get; set; }

        public string OOPK { get; set; }

        public string OOKROKRNAR { get; set; }

        public string OOPODNIKNA { get; set; }

        public string OOSTADONAR { get; set; }

        public string OONAZSTNAR { get; set; }

        /// <summary>
        /// Distinct from the inherited Vyber because C# names are case-sensitive; each keeps its
        /// own value.
        /// </summary>
        public bool VYBER { get; set; }
        public string MAZVSTAT { get; set; }
        public string MAJCCEHZ { get; set; }
        public string OTZVSTAT { get; set; }
        public string OTJCCEHZ { get; set; }
    }
}
