/*
 * Wraps a Rodic in Bahnica alongside an SC_SubLin, and exposes that Rodic through IBonitacnyRodic.
 */
using DradaLix.Bonitacie;
using DradaLix.db;

namespace DradaLix.Animals
{
    public class BonitacnaBahnica : IBonitacnyRodic
    {
        Rodic IBonitacnyRodic.Rodic => Bahnica;

        /// <summary>
        /// Matka
        /// </summary>
        public Rodic Bahnica { get; set; }

        public SC_SubLin OtecLinia { get; set; }

        public BonitacnaBahnica()
        {
        }
    }
}
