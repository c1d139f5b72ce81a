/*
 * Says whether a connection can be established, with an accompanying error message.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class IsConnectionEstablishableResponse
    {
        public bool IsConnectionEstablishable { get; set; }
        public string ErrorMessage { get; set; }
    }
}
