/*
 * A reply that carries only status metadata. Ok is true when the status equals OK in any case, and
 * false when Meta is null.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class ApiResponse
{
    private const string STATUS_OK = "OK";
    public required ResponseMeta Meta { get; set; }

    public bool Ok => Meta?.Status.Equals(STATUS_OK, StringComparison.OrdinalIgnoreCase) ?? false;
}
