/*
 * Wraps a Rodic in Baran with a float MLUZMAIR, and exposes that Rodic through IBonitacnyRodic.
 */
using DradaLix.Bonitacie;
using DradaLix.db;

namespace DradaLix.Animals
{
    public class BonitacnyBaran : IBonitacnyRodic
    {
        Rodic IBonitacnyRodic.Rodic => Baran;

        /// <summary>
        /// Otec
        /// </summary>
        public Rodic Baran { get; set; }

        public float MLUZMAIR { get; set; }

        public BonitacnyBaran()
        {
        }
    }
}
