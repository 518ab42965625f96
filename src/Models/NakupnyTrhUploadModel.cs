using System.IO;
using DradaLix.Properties;
using Newtonsoft.Json;

namespace DradaLix.Models
{
    /// <summary>
    /// Upload of a purchase market: the market's working copy, which MainWindow saves just before
    /// sending, and the printed certificates.
    /// </summary>
    public class NakupnyTrhUploadModel : UploadModel
    {
        public NakupnyTrhWrapper DataTrhu { get; } = File.Exists(Settings.Default.WorkingCopyPath)
            ? JsonConvert.DeserializeObject<NakupnyTrhWrapper>(File.ReadAllText(Settings.Default.WorkingCopyPath))
            : null;
    }
}
