using DradaLix.db;
using System.Collections.Generic;

namespace DradaLix.Models
{
    /// <summary>
    /// Upload of assessed animals, for the assessment or for the herd book.
    /// </summary>
    public class OvceUploadModel : UploadModel
    {
        public List<Rodic> DospeleOvce { get; set; }
        public List<Ovca> MladeOvce { get; set; }
    }
}
