/*
 * Dialog context holding one review comment and a flag marking it as new.
 */
using AlraNex.Backend.DataContracts.Models;

namespace AlraNex.Blazor.Models.Dialogs
{
public class ReviewCommentDialogContext : DialogContext
{
    public ReviewComment ReviewComment { get; set; }    
    public bool IsNew { get; set; }   
}
}
