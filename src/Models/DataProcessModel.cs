namespace DradaLix.Models
{
    /// <summary>
    /// Process the server creates for an upload, stored locally as Spracovanie.
    /// </summary>
    public class DataProcessModel
    {
        public int ID { get; set; }
        /// <summary>
        /// A DataProssesStates value.
        /// </summary>
        public int Stav { get; set; }
        public string Login { get; set; }
    }
}
