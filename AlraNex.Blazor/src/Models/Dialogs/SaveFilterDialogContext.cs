/*
 * Extends the filter dialog context with the filter query text and keeps its query mode.
 */
namespace AlraNex.Blazor.Models.Dialogs
{
    public class SaveFilterDialogContext : FilterDialogContext
    {
        public string FilterQuery { get; set; }        
    }
}
