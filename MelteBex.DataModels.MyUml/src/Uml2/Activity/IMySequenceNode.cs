/*
 * Declares a sequence node, a kind of structured activity node. Its ExecutableNodes view is
 * derived and read-only.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.Actions;    
    using MelteBex.DataModels.MyUml.Uml2.Classes;    
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMySequenceNode : IMyStructuredActivityNode
    {
        /// <summary>
        /// The PropertyMap expression filters the inherited Nodes collection with OfType, using the
        /// return element type for {retType}.
        /// </summary>
        [Implementation(ImplementationType.PropertyMap, "Nodes.OfType<{retType}>()")]
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyExecutableNode> ExecutableNodes { get; }
    }
}
