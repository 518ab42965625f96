namespace DradaLix.Models
{
    /// <summary>
    /// State of an upload process, stored as int in Spracovanie.Stav.
    /// </summary>
    public enum DataProssesStates
    {
        NotProcessed = 0,
        Processed = 1
    }
}
