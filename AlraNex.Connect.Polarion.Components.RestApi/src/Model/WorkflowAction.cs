/*
 * A workflow action: availability, native id, name, required fields and the status it leads to.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class WorkflowAction
{
    public string? Id { get; set; }

    public bool Available { get; set; }

    public string? NativeActionId { get; set; }

    public string? Name { get; set; }

    public string[]? RequiredFields { get; set; }

    public string? TargetStatus { get; set; }
}
