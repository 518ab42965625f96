/*
 * Extends IPKOvca with DOVOD, DATVYR and a read-only UserFriendlyDovodVyradenia; DOVOD is a string
 * here but an int in Baran.
 */
namespace DradaLix.db
{
    public interface IPKRodic : IPKOvca
    {
        string DOVOD { get; set; }
        System.DateTime? DATVYR { get; set; }

        string UserFriendlyDovodVyradenia { get; }
    }
}
