/*
 * Holds an error payload as an array of errors with status, title, detail and source;
 * GetErrorDetails joins each detail with ", ", giving an empty string when there are no errors.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Client;
public class ErrorResponse
{
    public Error[] Errors { get; set; } = [];

    public string GetErrorDetails()
    {
        return string.Join(", ", Errors.Select(e => e.Detail));
    }
}

public class Error
{
    public string? Status { get; set; }
    public string? Title { get; set; }
    public string? Detail { get; set; }
    public ErrorSource? source { get; set; }
}

public class ErrorSource
{
    public string? Pointer { get; set; }
    public string? Parameter { get; set; }
    public Model.ItemId? Resource { get; set; }
}
