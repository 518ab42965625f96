/*
 * Declares the enums used across the program, several of them nested in the Pdf, PlemennaKniha,
 * Rodokmen and Bonitacie namespaces, with Description attributes holding Slovak display text where
 * present.
 */
using DradaLix.Bonitacie;
using System.ComponentModel;

namespace DradaLix
{
    /// <summary>
    /// Neurcene is 0, so default(Pohlavie) is Neurcene, whose description is Všetky.
    /// </summary>
    [TypeConverter(typeof(Converters.EnumTypeConverter))]
    [System.Flags]
    public enum Pohlavie
    {
        [Description("Všetky")]
        Neurcene = 0,
        [Description("Bahnica")]
        Bahnica = 1,
        [Description("Baran")]
        Baran = 2,
        [Description("Jahnička/Jarka")]
        JahnickaJarka = 3,
        [Description("Baránok")]
        Baranok = 4
    }

    public enum Sorting
    {
        [Description("CEHZ")]
        CEHZ,
        [Description("LUČ")]
        LUC,
        [Description("Dátum narodenia")]
        DatumNarodenia
    }

    namespace Pdf
    {
        /// <summary>
        /// Only the last four members carry Description attributes; the first three have none.
        /// </summary>
        public enum Tlaciva
        {
            VyhodnotenieNT,
            KatalogBaranov,
            KatalogCapov,
            [Description("POP ovce")]
            OvcaPOP,
            [Description("POP kozy/capa")]
            CapPOP,
            [Description("OOI ovce")]
            OvcaOOI,
            [Description("OOI kozy/capa")]
            KozaOOI
        }
    }

    namespace PlemennaKniha
    {
        public enum PlemennaKnihaOddiel
        {
            A1,
            A2,
            A3,
            B1,
            B2,
            B3
        }
    }

    namespace Rodokmen
    {
        /// <summary>
        /// Holds all 14 combinations of O and M of lengths one to three, numbered 0–13 by
        /// declaration order, so reordering the members changes their stored values.
        /// </summary>
        public enum RodokmenTypRodica
        {
            O,
            M,
            OO,
            MO,
            OM,
            MM,
            OOO,
            MOO,
            OMO,
            MMO,
            OOM,
            MOM,
            OMM,
            MMM
        }
    }

    namespace Bonitacie
    {
        /// <summary>
        /// Starts at 1, so default(BonitaciaCatalogueType) is 0 and matches no named member.
        /// </summary>
        public enum BonitaciaCatalogueType
        {
            BEFORE = 1,
            AFTER = 2,
            RESULTS = 3
        }

        public enum BonitacieDataType
        {
            [Description("Jahničky")]
            Jahnicky,
            [Description("Jarky")]
            Jarky,
            [Description("Bahnice")]
            Bahnice,
            [Description("Barany")]
            Barany
        }
    }

    /// <summary>
    /// Also starts at 1, which leaves 0 unnamed.
    /// </summary>
    public enum UzitkoveZameranie
    {
        KOMBINOVANE = 1,
        MASOVE = 2,
        PLODNE = 3,
        DOJNE = 4,
        ZAUJMOVE = 5
    }
}
