/*
 * Result carrying a success flag and an output path for logs.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class LogsResponse
    {
        public bool Success { get; set; }
        public string OutputPath { get; set; }
    }
}
