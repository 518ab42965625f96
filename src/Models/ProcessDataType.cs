namespace DradaLix.Models
{
    /// <summary>
    /// Kind of data sent to the server. Closed set compared by reference; the menu items carry the
    /// static instances as Tag.
    /// </summary>
    public sealed class ProcessDataType
    {
        public static readonly ProcessDataType NAKUPNY_TRH = new ProcessDataType();
        public static readonly ProcessDataType BONITACIE = new ProcessDataType();
        public static readonly ProcessDataType PLEMENNA_KNIHA = new ProcessDataType();

        private ProcessDataType() { }
    }
}
