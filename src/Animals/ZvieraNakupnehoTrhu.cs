/*
 * Base record that Baran and Cap extend, holding shared columns for the animal and for several
 * prefixed groups as plain auto-properties. Only HasGenotyp computes anything, and it is
 * re-evaluated from GENOTYP and RIZ_SKUP on every read.
 */
using System;

namespace DradaLix.Animals
{
    public class ZvieraNakupnehoTrhu
    {
        public string KROKR { get; set; }
        public string PODNIK { get; set; }
        public string STADO { get; set; }
        public string LUC { get; set; }
        public string PUC { get; set; }
        public string JCCEHZ { get; set; }
        public string ZVSTAT { get; set; }
        public string PLEM { get; set; }
        public string GENPOD { get; set; }
        public string GENOTYP { get; set; }
        public string RIZ_SKUP { get; set; }
        /// <summary>
        /// DATNAR is a non-nullable DateTime, so when unset it reads as DateTime.MinValue. DATNT is
        /// kept as a string, unlike the DateTime? DATNT of IPKOvca, so mapping between the two
        /// needs a conversion.
        /// </summary>
        public DateTime DATNAR { get; set; }
        public string DATNT { get; set; }
        /// <summary>
        /// KATCIS is a double here but an int? in IPKOvca.
        /// </summary>
        public double KATCIS { get; set; }
        public double PZIVHMOTNT { get; set; }
        public string SURVRH { get; set; }
        public string PATERN { get; set; }
        public string BPOVOD { get; set; }
        public string BEXTER { get; set; }
        public string BMLUZMA { get; set; }
        public string BCELKOM { get; set; }
        public string TRIED { get; set; }
        public string KODPK { get; set; }
        public string OTLUC { get; set; }
        public string OTPUC { get; set; }
        public string OTTRIED { get; set; }
        public string MALUC { get; set; }
        public string MAPUC { get; set; }
        public string MANAZLIN { get; set; }
        public string MATRIED { get; set; }
        public string OMLUC { get; set; }
        public string OMPUC { get; set; }
        public string OOLUC { get; set; }
        public string OOPUC { get; set; }
        public string OOKODPK { get; set; }
        public string OOTRIED { get; set; }
        public string MOLUC { get; set; }
        public string MOPUC { get; set; }
        public string MMLUC { get; set; }
        public string MMPUC { get; set; }
        public bool HasErrors { get; set; }
        public string Poznamka { get; set; }
        /// <summary>
        /// Nullable, unlike DATNAR, so an unset value stays null.
        /// </summary>
        public DateTime? CasZmeny { get; set; }
        public bool Predvedeny { get; set; }
        public string OOZVSTAT { get; set; }
        public string OOJCCEHZ { get; set; }
        public string OOIDENST { get; set; }
        public string MOKODPK { get; set; }
        public string MOTRIED { get; set; }
        public string MOZVSTAT { get; set; }
        public string MOJCCEHZ { get; set; }
        public string MOIDENST { get; set; }
        public string MOMAXML { get; set; }
        public string OMKODPK { get; set; }
        public string OMTRIED { get; set; }
        public string OMZVSTAT { get; set; }
        public string OMIDENST { get; set; }
        public string MMKODPK { get; set; }
        public string MMTRIED { get; set; }
        public string MMZVSTAT { get; set; }
        public string MMJCCEHZ { get; set; }
        public string MMIDENST { get; set; }
        public string MMMAXML { get; set; }
        public string OMJCCEHZ { get; set; }
        /// <summary>
        /// Cap declares a separate VYBER, and this Vyber is a different property from it.
        /// </summary>
        public bool Vyber { get; set; }
        public bool Vyradeny { get; set; }
        public string CISFARMY { get; set; }
        public string CHOVSTNAZ { get; set; }

        /// <summary>
        /// True only when both GENOTYP and RIZ_SKUP contain at least one non-whitespace character;
        /// for example, a filled GENOTYP with RIZ_SKUP set to " " or null gives false.
        /// </summary>
        public bool HasGenotyp => !string.IsNullOrWhiteSpace(GENOTYP) && !string.IsNullOrWhiteSpace(RIZ_SKUP);
    }
}
