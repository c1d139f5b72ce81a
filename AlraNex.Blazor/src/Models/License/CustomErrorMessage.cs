/*
 * Holds an optional message and error codes; the params constructor takes the codes directly, as
 * in new CustomErrorMessage(1, 2).
 */
namespace AlraNex.Blazor.Models.License
{
public class CustomErrorMessage
{
    public CustomErrorMessage()
    {

    }
    
    public CustomErrorMessage(params int[] errorCodes) {
        ErrorCodes = errorCodes;
    }
    public string? Message { get; set; }
    public int[]? ErrorCodes { get; set; }
}
}
