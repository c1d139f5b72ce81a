/*
 * Base settings for the dialog contexts here: a modal flag and a parameterless callback.
 */
namespace AlraNex.Blazor.Models.Dialogs
{
public class DialogContext
{ 
    public bool IsModal { get; set; }
    public Action AfterClose { get; set; }   
}
}
