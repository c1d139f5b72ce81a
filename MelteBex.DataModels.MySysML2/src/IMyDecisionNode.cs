/*
 * Declares the decision node as a control node without extra members.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyDecisionNode : IMyControlNode
{
}
