/*
 * Declares a generalization set, a named grouping of generalizations. It carries covering and
 * disjoint flags and an optional powertype classifier.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System;
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyGeneralizationSet : IMyNamedElement
    {
        /// <summary>
        /// IsCovering and IsDisjoint are each required (1..1) and default to false.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsCovering { get; set; }

        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsDisjoint { get; set; }

        /// <summary>
        /// Generalizations is read-only and unbounded. It comes from the "Generalization"
        /// operation.
        /// </summary>
        [Implementation(ImplementationType.Operation, "Generalization")]
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyGeneralization> Generalizations { get; }

        /// <summary>
        /// Powertype is served through the operation named "Type", not one named after the
        /// property. It is optional (0..1).
        /// </summary>
        [Implementation(ImplementationType.Operation, "Type")]
        [Constraint(LowerBound=0, UpperBound = 1)]
        IMyClassifier Powertype { get; set; }
    }
}
