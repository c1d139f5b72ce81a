/*
 * Carries a single flag saying whether any differences were found.
 */
namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class HasDifferencesResponse
    {
        public bool HasDifferences { get; set; }
    }
}
