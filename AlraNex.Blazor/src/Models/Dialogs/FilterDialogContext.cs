/*
 * Dialog context that adds a query mode to the shared modal flag and callback.
 */
using AlraNex.Backend.DataContracts.Models;

namespace AlraNex.Blazor.Models.Dialogs
{
public class FilterDialogContext : DialogContext
{
    public QueryMode QueryMode { get; set; }    
}
}
