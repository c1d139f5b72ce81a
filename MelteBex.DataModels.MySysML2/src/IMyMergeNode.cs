/*
 * Declares the merge node as a control node without extra members.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyMergeNode : IMyControlNode
{
}
