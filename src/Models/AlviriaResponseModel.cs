namespace DradaLix.Models
{
    /// <summary>
    /// Server answer to an upload or a processing request. Data is the JSON the request returns
    /// (a process, or a list of process IDs), read again from its text.
    /// </summary>
    public class AlviriaResponseModel
    {
        public ResponseMessageModel Message { get; set; }
        public object Data { get; set; }
    }
}
