/*
 * Declares a constraint usage that is also an occurrence usage. It mirrors the requirement members
 * of IMyRequirementDefinition and adds at most one derived RequirementDefinition. Among the
 * members declared here, only ReqId is settable, and the rest are derived and getter-only.
 * IMySatisfyRequirementUsage, IMyObjectiveMembership and IMyRequirementVerificationMembership
 * build on or point at this type.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRequirementUsage : IMyConstraintUsage, IMyBooleanExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyRequirementDefinition RequirementDefinition { get;}

        [Constraint(LowerBound = 0, UpperBound = 1)]
        string ReqId { get; set;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<string> Text { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyConstraintUsage> RequiredConstraint { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyConstraintUsage> AssumedConstraint { get;}

        /// <summary>
        /// As in the definition, SubjectParameter is bounded 1..1, so an implementation must supply
        /// a usage. The parameter and constraint sequences may be empty.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyUsage SubjectParameter { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyConcernUsage> FramedConcern { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyPartUsage> ActorParameter { get;}

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyPartUsage> StakeholderParameter { get;}
    }
}
