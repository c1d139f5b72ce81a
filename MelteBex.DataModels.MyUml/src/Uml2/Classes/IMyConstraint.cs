/*
 * Declares a constraint that has a required specification and derived constrained elements. It
 * also carries extension data from IMyConstraintExt: a kind, a weight and a status.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyConstraint : IMyNamedElement, IMyConstraintExt
    {
        /// <summary>
        /// Specification is required (1..1) but also derived. It uses custom implementation instead
        /// of a generated mapping.
        /// </summary>
        [Implementation(ImplementationType.Custom)]
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyValueSpecification Specification { get; set; }

        /// <summary>
        /// ConstrainedElements is derived, read-only and unbounded. It comes from the
        /// "ConstrainedElement" operation.
        /// </summary>
        [Implementation(ImplementationType.Operation, "ConstrainedElement")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyUmlElement> ConstrainedElements { get; }
    }

    /// <summary>
    /// Holds the extension properties. Each is customized under the "MyUmlExt" namespace and is
    /// optional (0..1).
    /// </summary>
    public interface IMyConstraintExt
    {
        /// <summary>
        /// ConstraintKind and ConstraintStatus both default to an empty string rather than null.
        /// </summary>
        [DefaultValue("")]
        [Customize(Namespace="MyUmlExt")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string ConstraintKind { get; set; }

        /// <summary>
        /// ConstraintWeight is a long with a default of 0. Its bounds make it optional.
        /// </summary>
        [DefaultValue(0)]
        [Customize(Namespace = "MyUmlExt")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        long ConstraintWeight { get; set; }

        [DefaultValue("")]
        [Customize(Namespace = "MyUmlExt")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string ConstraintStatus { get; set; }
    }
}
