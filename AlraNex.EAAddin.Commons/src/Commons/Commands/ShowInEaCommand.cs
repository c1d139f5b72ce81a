/*
 * Command preset by its constructor to ShowInEa, carrying element and diagram GUIDs.
 */
namespace AlraNex.EAAddin.Commons.Commands;

public class ShowInEaCommand : EaCommand
{
    public string ElementGuid { get; set; }
    
    public string DiagramGuid { get; set; }
    
    public ShowInEaCommand()
    {
        base.CommandType = Type.ShowInEa;
    }
}
