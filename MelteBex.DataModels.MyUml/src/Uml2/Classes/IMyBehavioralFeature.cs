/*
 * Declares the abstract base for behavioral features. It adds an abstract flag, a call concurrency
 * setting, an optional method and a read-only list of raised exceptions, on top of feature, typed
 * element and parameter ownership.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.WeltaTro.MetaData;
    
    [Class(true)]
    public interface IMyBehavioralFeature : IMyFeature, IMyTypedElement, IParameterOwner
    {
        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsAbstract { get; set; }

        /// <summary>
        /// The default is written as the string "Sequential", which must match a
        /// CallConcurrencyKind member name exactly. Renaming the enum member would leave this
        /// default pointing at nothing.
        /// </summary>
        [DefaultValue("Sequential")]
        [Constraint(LowerBound=1, UpperBound = 1)]
        CallConcurrencyKind Concurrency { get; set; }

        [Implementation(ImplementationType.Operation, "BehavioralFeatureMethod")]
        [Constraint(LowerBound=0, UpperBound = 1)]
        IMyNamedElement Method { get; set; }

        /// <summary>
        /// RaisedExceptions is read-only and has no setter, so it comes from the "RaisedException"
        /// operation.
        /// </summary>
        [Implementation(ImplementationType.Operation, "RaisedException")]
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyNamedElement> RaisedExceptions { get; }
    }
}
