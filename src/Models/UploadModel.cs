using DradaLix.db;
using System.Collections.Generic;

namespace DradaLix.Models
{
    /// <summary>
    /// Body of an upload. VytlacenePOP holds the printed certificates not yet sent, only for the
    /// association's login, otherwise null.
    /// </summary>
    public abstract class UploadModel
    {
        public string Login { get; set; }
        public List<PoPManager> VytlacenePOP { get; set; }
    }
}
