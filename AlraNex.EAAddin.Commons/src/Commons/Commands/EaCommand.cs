/*
 * Plain data carrier naming a requested model action, its target connection string and a free-form
 * payload.
 */
namespace AlraNex.EAAddin.Commons.Commands;

public class EaCommand
{
    public enum Type
    {
        ReloadModel,
        SaveModel,
        ShowInEa
    }
    
    public Type CommandType { get; set; }
    
    public string ConnectionString { get; set; }
    
    public string Data { get; set; }
}
