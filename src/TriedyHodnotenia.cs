/*
 * Holds the grading class codes as static strings. Values returns all six in order, and
 * GetHodnoteneTriedy returns the same list without X. Both arrays are built fresh on each call.
 */
namespace DradaLix
{
    public static class TriedyHodnotenia
    {
        public static string ER = "ER";
        public static string EB = "EB";
        public static string EA = "EA";
        public static string I = "I";
        public static string II = "II";
        public static string X = "X";

        public static string[] Values()
        {
            return new string[] { ER, EB, EA, I, II, X };
        }
        public static string[] GetHodnoteneTriedy()
        {
            return new string[] { ER, EB, EA, I, II };
        }
    }
}
