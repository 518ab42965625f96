namespace DradaLix.Models
{
    /// <summary>
    /// Result of a server request: whether it succeeded and the text to show.
    /// </summary>
    public class ResponseMessageModel
    {
        public bool Success { get; set; }
        public string Text { get; set; }
    }
}
