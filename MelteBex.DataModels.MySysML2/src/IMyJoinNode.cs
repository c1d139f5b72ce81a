/*
 * Declares the join node as a control node without extra members.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyJoinNode : IMyControlNode
{
}
