/*
 * Represents five numbered codes, 1 to 5, each as a shared static instance with a Slovak label.
 * Text codes convert implicitly to those instances, and ToString turns an instance back into its
 * label.
 */
namespace DradaLix
{
    public sealed class KodyVyradenia
    {
        public int Kod { get; set; }
        public static readonly KodyVyradenia VYSOKY_VEK = new KodyVyradenia(1);
        public static readonly KodyVyradenia UHYN = new KodyVyradenia(2);
        public static readonly KodyVyradenia PRESUN_MIMO_KU = new KodyVyradenia(3);
        public static readonly KodyVyradenia INE_ZOOTECHNICKE_DOVODY = new KodyVyradenia(4);
        public static readonly KodyVyradenia VETERINARNE_DOVODY = new KodyVyradenia(5);

        private KodyVyradenia(int kod)
        {
            Kod = kod;
        }

        /// <summary>
        /// A Kod outside 1 to 5 yields null instead of a label.
        /// </summary>
        public override string ToString()
        {
            switch (Kod)
            {
                case 1:
                    return "Vysoký vek";
                case 2:
                    return "Úhyn";
                case 3:
                    return "Presun mimo KÚ";
                case 4:
                    return "Iné zootechnické dôvody";
                case 5:
                    return "Veterinárske dôvody";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the exact strings "1" to "5" convert, so "01", " 1" or null all give null. The
        /// result is one of the shared static instances, so comparing it with == against a field
        /// such as UHYN matches by reference.
        /// </summary>
        public static implicit operator KodyVyradenia(string kod)
        {
            switch (kod)
            {
                case "1":
                    return VYSOKY_VEK;
                case "2":
                    return UHYN;
                case "3":
                    return PRESUN_MIMO_KU;
                case "4":
                    return INE_ZOOTECHNICKE_DOVODY;
                case "5":
                    return VETERINARNE_DOVODY;
                default:
                    return null;
            }
        }
    }
};
