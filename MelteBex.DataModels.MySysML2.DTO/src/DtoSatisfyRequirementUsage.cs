/*
 * Holds one model element as a flat record made only of auto-properties, with no methods and no
 * logic. Every related element is carried as an Identity, or as a sequence of Identity values,
 * rather than as a nested object. These sit next to plain string, bool and enum fields. Callers
 * fill the record through the public setters and read it back the same way, and nothing here
 * checks that properties agree with each other. Every sequence property starts as an empty
 * sequence, string properties start as null and bool properties as false.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Each setter stores exactly the reference it is given, without copying. If a List is assigned
    /// to a sequence property and its owner changes that List later, the changes show through here.
    /// </summary>
    public class DtoSatisfyRequirementUsage : IDtoBase
    {
        /// <summary>
        /// Single references have no initializer, so they keep the Identity type's default until
        /// assigned. The sequence properties differ because they start empty.
        /// </summary>
        public Identity RequirementDefinition { get; set; }
        /// <summary>
        /// ReqId is a plain string rather than an Identity and starts as null. Nothing in the class
        /// ties it to ElementId or to RequirementDefinition.
        /// </summary>
        public string ReqId { get; set; }
        /// <summary>
        /// Text holds strings, not Identity values. Enumerable.Empty hands back a shared read-only
        /// empty instance, so the default costs nothing per object and cannot be altered through
        /// the property.
        /// </summary>
        public IEnumerable<string> Text { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// Any IEnumerable may be assigned, including a deferred LINQ query, which runs again on
        /// each enumeration. Call ToList or ToArray before assigning if the source can change or is
        /// costly to evaluate.
        /// </summary>
        public IEnumerable<Identity> RequiredConstraint { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> AssumedConstraint { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// SubjectParameter holds one reference, while ActorParameter and StakeholderParameter hold
        /// many. Keep that split when mapping into or out of this record.
        /// </summary>
        public Identity SubjectParameter { get; set; }
        public IEnumerable<Identity> FramedConcern { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ActorParameter { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> StakeholderParameter { get; set; } = Enumerable.Empty<Identity>();
        public Identity AssertedConstraint { get; set; }
        public Identity ConstraintDefinition { get; set; }
        public Identity Predicate { get; set; }
        public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
        public Identity IndividualDefinition { get; set; }
        /// <summary>
        /// Bool flags default to false, so an unset flag reads the same as one explicitly set to
        /// false.
        /// </summary>
        public bool IsIndividual { get; set; }
        /// <summary>
        /// PortionKind has no initializer, so it starts at the enum's zero value until assigned.
        /// </summary>
        public PortionKind PortionKind { get; set; }
        public Identity Function { get; set; }
        public Identity Result { get; set; }
        public bool IsModelLevelEvaluable { get; set; }
        public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwningType is a single reference that starts unset. No owner or owning property in the
        /// class is filled from another.
        /// </summary>
        public Identity OwningType { get; set; }
        public bool IsUnique { get; set; }
        public bool IsOrdered { get; set; }
        public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningFeatureMembership { get; set; }
        public bool IsComposite { get; set; }
        public bool IsEnd { get; set; }
        public Identity EndOwningType { get; set; }
        public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
        public bool IsDerived { get; set; }
        public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
        public bool IsPortion { get; set; }
        public bool IsVariable { get; set; }
        public bool IsConstant { get; set; }
        public Identity OwnedReferenceSubsetting { get; set; }
        public Identity FeatureTarget { get; set; }
        public Identity CrossFeature { get; set; }
        /// <summary>
        /// Direction, like PortionKind, starts at its enum's zero value. A reader cannot tell an
        /// unset direction from one set to that value.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        public Identity OwnedCrossSubsetting { get; set; }
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Feature and OwnedFeature are separate lists. Neither is computed from the other, and
        /// neither is computed from FeatureMembership or OwnedFeatureMembership.
        /// </summary>
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
        public bool IsAbstract { get; set; }
        /// <summary>
        /// InheritedMembership and InheritedFeature are stored values, not derived ones. They stay
        /// empty unless a caller fills them.
        /// </summary>
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
        public bool IsSufficient { get; set; }
        public Identity OwnedConjugator { get; set; }
        public bool IsConjugated { get; set; }
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
        public Identity Multiplicity { get; set; }
        public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwningMembership, OwningRelationship and OwningNamespace are independent single
        /// references. Setting one does not set the others.
        /// </summary>
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// ElementId is a plain string that starts null, so any code that looks records up by it
        /// must set it first.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds carries strings rather than Identity values, unlike almost every other sequence
        /// here, and starts empty.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// The five name strings are independent fields with null defaults. Nothing here derives
        /// Name from DeclaredName or builds QualifiedName. A mapper must fill each one a consumer
        /// reads.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public bool MayTimeVary { get; set; }
        public bool IsReference { get; set; }
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningDefinition { get; set; }
        public Identity OwningUsage { get; set; }
        /// <summary>
        /// Definition and Usage are plain sequences with no link to OwningDefinition or
        /// OwningUsage. Filling one leaves the others empty.
        /// </summary>
        public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Each Nested sequence from here on is a separate list. The class never merges them or
        /// keeps them in step with NestedUsage, so each one a consumer reads must be filled on its
        /// own.
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedReference { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAttribute { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedEnumeration { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedOccurrence { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedItem { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPart { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPort { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConnection { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedFlow { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedInterface { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAllocation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAction { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedState { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedTransition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCalculation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConstraint { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRequirement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConcern { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedVerificationCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUseCase { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedView { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedViewpoint { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRendering { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedMetadata { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// IsVariation and IsNegated are plain flags with false as their default. Nothing in the
        /// class relates IsVariation to Variant or VariantMembership.
        /// </summary>
        public bool IsVariation { get; set; }
        public bool IsNegated { get; set; }
        /// <summary>
        /// SatisfiedRequirement and SatisfyingFeature are single references like
        /// RequirementDefinition. They stay at the Identity type's default until assigned.
        /// </summary>
        public Identity SatisfiedRequirement { get; set; }
        public Identity SatisfyingFeature { get; set; }
    }
}
