/*
 * Declares the members that a record of this kind exposes, and IPKRodic extends it. Most members
 * are read-write. JEDCIS, POHL, CISLIN, HasHodnotenie, IsValaska, Plemena and UserFriendlyPohlavie
 * are get-only, so each implementer computes them.
 */
namespace DradaLix.db
{
    public interface IPKOvca
    {
        string KROKR { get; set; }
        /// <summary>
        /// Stado
        /// </summary>
        string STADO { get; set; }
        /// <summary>
        /// Podnik
        /// </summary>
        string PODNIK { get; set; }
        /// <summary>
        /// Jedinečné číslo
        /// </summary>
        string JEDCIS { get; }
        /// <summary>
        /// Dátum narodenia
        /// </summary>
        System.DateTime? DATNAR { get; set; }
        /// <summary>
        /// Plemeno
        /// </summary>
        string PLEM { get; set; }
        /// <summary>
        /// Kód plemennej knihy
        /// </summary>
        string KODPK { get; set; }
        string ZVSTAT { get; set; }
        string JCCEHZ { get; set; }
        string MAZVSTAT { get; set; }
        string MAJCCEHZ { get; set; }
        string OTZVSTAT { get; set; }
        string OTJCCEHZ { get; set; }
        string LUC { get; set; }
        string PUC { get; set; }
        /// <summary>
        /// Genotyp zvieraťa
        /// </summary>
        string GENOTYP { get; set; }
        string RIZ_SKUP { get; set; }
        string OTCIS { get; set; }
        string MACIS { get; set; }
        string HVPORVV { get; set; }
        string HVPORHO { get; set; }
        string HVPORML { get; set; }
        double? PHVELVRH { get; set; }
        double? PHHMODS { get; set; }
        double? PHMLIEKO { get; set; }
        string KODPLOD { get; set; }
        /// <summary>
        /// int? here, but int in Baran.
        /// </summary>
        int? RokNar { get; set; }
        /// <summary>
        /// Pohlavie zvieraťa
        /// </summary>
        Pohlavie POHL { get; }
        /// <summary>
        /// DateTime? here, while ZvieraNakupnehoTrhu keeps DATNT as a string.
        /// </summary>
        System.DateTime? DATNT { get; set; }
        string TRIED { get; set; }
        /// <summary>
        /// Nullable here, while Baran's MLD and TUK are plain doubles and its HVMLLT is an object,
        /// so copying between them needs a conversion.
        /// </summary>
        double? MLD { get; set; }
        double? TUK { get; set; }
        double? MLLT_INDEX { get; set; }
        string HVMLLT { get; set; }
        string CISLIN { get; }
        bool HasHodnotenie { get; }
        bool IsValaska { get; }
        string Plemena { get; }
        double? KDPRIR { get; set; }
        string HVPORPR { get; set; }
        int? SURV { get; set; }
        double? PZIVHMOTNT { get; set; }
        string PATERN { get; set; }
        string SORTIM { get; set; }
        string Poznamka { get; set; }
        int? KATCIS { get; set; }
        /// <summary>
        /// The columns from BVLS to BCELKOM are int? here, while Baran and ZvieraNakupnehoTrhu hold
        /// the same names as strings, so values need parsing when copied across.
        /// </summary>
        int? BVLS { get; set; }
        int? BVLCH { get; set; }
        int? BVLPP { get; set; }
        int? BDEFEKT { get; set; }
        int? BOSVAL { get; set; }
        int? BPOVOD { get; set; }
        int? BEXTER { get; set; }
        int? BVU { get; set; }
        int? BMLUZMA { get; set; }
        int? BCELKOM { get; set; }
        string UserFriendlyPohlavie { get; }
    }
}
