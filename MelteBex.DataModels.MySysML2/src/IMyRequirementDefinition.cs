/*
 * Declares a constraint definition that is also an occurrence definition. It adds an optional
 * settable ReqId and a set of derived, getter-only views covering text, subject, actors,
 * stakeholders, assumed and required constraints, and framed concerns. IMyRequirementUsage
 * declares the same members with the same types, so code reading a requirement through either
 * interface sees matching names.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRequirementDefinition : IMyConstraintDefinition, IMyOccurrenceDefinition, IMyDefinition, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyClass, IMyPredicate, IMyFunction, IMyBehavior
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string ReqId { get; set;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<string> Text { get;}

        /// <summary>
        /// SubjectParameter is the only member here bounded 1..1. Every other derived member allows
        /// zero values, so empty sequences are valid for each of them.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyUsage SubjectParameter { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyPartUsage> ActorParameter { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyPartUsage> StakeholderParameter { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyConstraintUsage> AssumedConstraint { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyConstraintUsage> RequiredConstraint { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyConcernUsage> FramedConcern { get;}
    }
}
