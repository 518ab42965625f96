namespace DradaLix.db
{
    /// <summary>
    /// The herds of one enterprise: district, enterprise code and enterprise name of the
    /// NM_MenStadOv rows, as NM_MenStadOvGroup_IEqualityComparer compares them.
    /// </summary>
    public class NM_MenStadOvGroup
    {
        public string KROKR { get; set; }

        public string PODNIK { get; set; }

        public string NazPod { get; set; }
    }
}
