/*
 * Names the role an owned element plays within its owning group. Examples are clauses, the parts
 * of an executable node, expansion node inputs and outputs, and output pins.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.Actions;    
    using MelteBex.DataModels.MyUml.Uml2.Classes;    
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    
    public enum OwnedElementGroupKind
    {
        /// <summary>
        /// None is value 0, so it is the enum's default when no role has been assigned.
        /// </summary>
        None,
        PredecessorClause,
        SuccessorClause,
        ExecutableNodeBody,
        ExecutableNodeTest,
        ExecutableNodeSetup,
        ExpansionNodeInputElement,
        ExpansionNodeOutputElement,
        OutputPinResult,
        OutputPinLoopVariable,
        OutputPinBodyOutput,
    }
}
