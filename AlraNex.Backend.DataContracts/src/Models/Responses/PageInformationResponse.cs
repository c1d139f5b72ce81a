/*
 * Response carrying a single page number.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class PageInformationResponse
    {
        public int Page { get; set; }
    }
}
