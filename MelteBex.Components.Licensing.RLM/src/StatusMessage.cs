namespace MelteBex.Components.Licensing.RLM
{
    /// <summary>
    /// Result of applying a license file or key.
    /// </summary>
    public class StatusMessage
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
