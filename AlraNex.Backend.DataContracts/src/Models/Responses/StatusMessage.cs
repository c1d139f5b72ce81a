/*
 * Plain pair of a success flag and a message, with no data-contract attributes.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class StatusMessage
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
