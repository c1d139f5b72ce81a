/*
 * Makes a decision node a control node, so it inherits the multiplicity bounds check and adds
 * nothing of its own.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyDecisionNode : MyControlNode, IMyDecisionNode
    {
        public MyDecisionNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
    }
}
