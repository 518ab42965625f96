/*
 * Lets BonitacnaBahnica and BonitacnyBaran expose their Rodic through one shared interface.
 */
using DradaLix.db;

namespace DradaLix.Bonitacie
{
    public interface IBonitacnyRodic
    {
        Rodic Rodic { get; }
    }
}
