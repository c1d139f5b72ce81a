/*
 * Dialog context carrying a title, a message and a CSS class as plain strings.
 */
namespace AlraNex.Blazor.Models.Dialogs
{
public class InformationDialogContext : DialogContext
{
    public string Title { get; set; }    
    public string Message { get; set; }
    public string CssClass { get; set; }    
}
}
