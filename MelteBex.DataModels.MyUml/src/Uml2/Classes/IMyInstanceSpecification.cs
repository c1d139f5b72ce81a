/*
 * Declares an instance specification as a deployed artifact. It has read-only classifiers, derived
 * slots, an optional derived specification and a string form of its value.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    
    public interface IMyInstanceSpecification : IMyDeployedArtifact
    {
        /// <summary>
        /// Classifiers is unbounded and read-only, and comes from the "Classifier" operation.
        /// </summary>
        [Implementation(ImplementationType.Operation, "Classifier")]
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsReadOnly=true)]
        IEnumerable<IMyClassifier> Classifiers { get; }
               
        /// <summary>
        /// Slots and Specification both use custom implementation. Neither is generated from a
        /// mapping.
        /// </summary>
        [Implementation(ImplementationType.Custom)]
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMySlot> Slots { get; }

        /// <summary>
        /// Specification is optional (0..1) here, while the constraint's Specification is required.
        /// </summary>
        [Implementation(ImplementationType.Custom)]
        [Constraint(LowerBound=0, UpperBound = 1, IsDerived = true)]
        IMyValueSpecification Specification { get; set; }

        /// <summary>
        /// ValueString is marked DefinitionIgnore and has no Constraint attribute, unlike the other
        /// members.
        /// </summary>
        [DefinitionIgnore]
        string ValueString { get; }
    }
}
