/*
 * Declares the activity node and edge kinds as empty interfaces. ExecutableNode, ControlNode and
 * FinalNode carry Class(true); the others carry no attribute. Control nodes split into initial,
 * decision, merge, fork and the two final kinds; pins into input, output and value pins, a value
 * pin being an input pin; DataStoreNode extends CentralBufferNode.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    [Class(true)]
    public interface IMyExecutableNode : IMyActivityNode
    {
    }

    [Class(true)]
    public interface IMyControlNode : IMyActivityNode
    {
    }

    public interface IMyInitialNode : IMyControlNode
    {
    }

    public interface IMyDecisionNode : IMyControlNode
    {
    }

    public interface IMyMergeNode : IMyControlNode
    {
    }

    public interface IMyForkNode : IMyControlNode
    {
    }

    [Class(true)]
    public interface IMyFinalNode : IMyControlNode
    {
    }

    public interface IMyActivityFinalNode : IMyFinalNode
    {
    }

    public interface IMyFlowFinalNode : IMyFinalNode
    {
    }

    public interface IMyCentralBufferNode : IMyObjectNode
    {
    }

    public interface IMyDataStoreNode : IMyCentralBufferNode
    {
    }

    public interface IMyInputPin : IMyPin
    {
    }

    public interface IMyOutputPin : IMyPin
    {
    }

    public interface IMyValuePin : IMyInputPin
    {
    }

    public interface IMyControlFlow : IMyActivityEdge
    {
    }

    public interface IMyInterruptibleActivityRegion : IMyActivityGroup
    {
    }
}
