namespace DradaLix.Models
{
    /// <summary>
    /// Upload of a purchase market: only the printed certificates.
    /// </summary>
    public class NakupnyTrhUploadModel : UploadModel
    {
    }
}
