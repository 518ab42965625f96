/*
 * Represents named values as a sealed class with two static instances, each holding a display text
 * that ToString returns; GetValues lists those two.
 */
namespace DradaLix.Download
{
    sealed class DataNakupnehoTrhuType
    {

        public static readonly DataNakupnehoTrhuType NAKUPNY_TRH_BARANY = new DataNakupnehoTrhuType("NT - barany");
        public static readonly DataNakupnehoTrhuType NAKUPNY_TRH_CAPY = new DataNakupnehoTrhuType("NT - capy");

        readonly string userFriendlyName;

        public DataNakupnehoTrhuType(string userFriendlyName)
        {
            this.userFriendlyName = userFriendlyName;
        }

        public static DataNakupnehoTrhuType[] GetValues()
        {
            // A fresh array is built on each call, so callers may change it freely.
            return new[] { NAKUPNY_TRH_BARANY, NAKUPNY_TRH_CAPY };
        }

        public override string ToString()
        {
            return userFriendlyName;
        }
    }
}
