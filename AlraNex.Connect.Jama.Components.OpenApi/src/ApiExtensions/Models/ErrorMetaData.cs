/*
 * Status, timestamp and message for a failed request, filled by ErrorResponse.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class ErrorMetaData
{
    public string Status { get; set; }
    public DateTime Timestamp { get; set; }
    public string Message { get; set; }
}
