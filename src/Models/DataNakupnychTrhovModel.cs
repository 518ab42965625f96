using System.IO;

namespace DradaLix.Models
{
    /// <summary>
    /// One downloaded market file in the list of DataNakupnychTrhovPanel.
    /// </summary>
    public class DataNakupnychTrhovModel
    {
        public string FilePath { get; set; }

        /// <summary>
        /// The name shown in the list: the file name without folder and extension, which the
        /// download window builds from the market's place and date.
        /// </summary>
        public string Nazov => Path.GetFileNameWithoutExtension(FilePath);
    }
}
