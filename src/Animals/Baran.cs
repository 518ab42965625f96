/*
 * Extends ZvieraNakupnehoTrhu with a flat set of extra columns. It adds computed properties that
 * cut fixed-width codes out of OTIDENST and MAIDENST and that test the first characters of the
 * inherited PLEM. Every stored member is a plain auto-property with no validation on set. The
 * computed getters therefore assume their source strings are already filled in and long enough.
 */
using System;

namespace DradaLix.Animals
{
    public class Baran : ZvieraNakupnehoTrhu
    {
        public string CEHZ { get; set; }
        public string LINIA { get; set; }
        public string BVU { get; set; }
        public string BVLS { get; set; }
        public string BVLCH { get; set; }
        public string BVLNA { get; set; }
        public string BDEFEKT { get; set; }
        public string BOSVAL { get; set; }
        public string SORTIM { get; set; }
        public string BVLPP { get; set; }
        public double DLVLPO { get; set; }
        public double DLVLPE { get; set; }
        public double MLD { get; set; }
        public double TUK { get; set; }
        public string INMLLTT { get; set; } //INDEX
        public object HVMLLT { get; set; }
        public string MAMAXML { get; set; }
        public string PLEMR { get; set; }
        public string OTIDENST { get; set; }
        public string OTSTNAZ { get; set; }
        public string OTZVSTAT { get; set; }
        public string OTJCCEHZ { get; set; }
        public string OTKODPK { get; set; }
        public object OTSVJH { get; set; }
        public string OTSURVRH { get; set; }
        public string OTKPLOD { get; set; }
        public string MAIDENST { get; set; }
        public string MASTNAZ { get; set; }
        public string MAZVSTAT { get; set; }
        public string MAJCCEHZ { get; set; }
        public string MAKODPK { get; set; }
        public string MASURVRH { get; set; }
        public string MAKPLOD { get; set; }
        public string KDPRIRT { get; set; }
        public string HVPORPR2 { get; set; }
        public string PHVELVRHT { get; set; }
        public string HVPORVV { get; set; }
        public string PHMLIEKOT { get; set; }
        public string HVPORML { get; set; }
        public string PHHMODST { get; set; }
        public string HVPORHO { get; set; }
        public string KODPLOD { get; set; }
        public double HM1ROK { get; set; }
        public int RokNar { get; set; }
        public string NAZOV { get; set; }
        public string PlemSt { get; set; }
        public string NAZOVD { get; set; }
        /// <summary>
        /// Nullable, unlike the other doubles in this class, so an unset value stays null rather
        /// than reading as 0.
        /// </summary>
        public double? KDPrirZPlem { get; set; }
        public double? PocKDPrirZPlem { get; set; }
        public double? KDPrirSt { get; set; }
        public double? PocKDPrirSt { get; set; }
        public string UZITZST { get; set; }

        /// <summary>
        /// Takes characters 0–2, 4–6 and 8–10 and skips indexes 3 and 7, so OTIDENST must be at
        /// least 11 characters long; a null or shorter value makes these getters throw instead of
        /// returning an empty string.
        /// </summary>
        public string OTKROKR => OTIDENST.Substring(0, 3);
        public string OTPODNIK => OTIDENST.Substring(4, 3);
        public string OTSTADO => OTIDENST.Substring(8, 3);

        /// <summary>
        /// Same slicing as the OT getters, applied to MAIDENST, with the same length requirement.
        /// </summary>
        public string MAKROKR => MAIDENST.Substring(0, 3);
        public string MAPODNIK => MAIDENST.Substring(4, 3);
        public string MASTADO => MAIDENST.Substring(8, 3);

        public double? VyskaKohutika { get; set; }
        public int DOVOD { get; set; }
        public DateTime DATVYR { get; set; }
        public object MLUZMAIR { get; set; }

        /// <summary>
        /// Keeps the first two characters of PLEM and drops trailing whitespace, so "V " matches
        /// while "VA" does not; a PLEM shorter than two characters throws.
        /// </summary>
        public bool IsValaska => PLEM.Substring(0, 2).TrimEnd() == "V";
    }
}
