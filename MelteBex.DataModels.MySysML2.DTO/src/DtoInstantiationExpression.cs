/*
 * Holds one model element's data as plain auto-properties, with no logic, validation or
 * cross-property checks. Properties fall into single Identity references, Identity collections,
 * booleans, strings and one enum. Each collection starts as an empty sequence, so a freshly
 * constructed object can be enumerated without null checks. Single references and strings start
 * null, and booleans start false. Nothing here keeps related properties consistent with each
 * other, so callers filling the object must do so themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Declared as implementing IDtoBase; every member below is a plain get/set auto-property.
    /// </summary>
    public class DtoInstantiationExpression : IDtoBase
    {

        /// <summary>
        /// Single Identity references like this one start null. They stay null until assigned, so
        /// readers must handle a missing reference.
        /// </summary>
        public Identity Function { get; set; }
        public Identity Result { get; set; }
        /// <summary>
        /// Boolean flags start false. An unset flag cannot be told apart from one explicitly set to
        /// false.
        /// </summary>
        public Boolean IsModelLevelEvaluable { get; set; }
        /// <summary>
        /// Collection properties start as Enumerable.Empty, the shared zero-length sequence, so
        /// enumerating a new object yields nothing instead of throwing. The setter still accepts
        /// null, and it stores whatever sequence reference it is given as is. A lazily evaluated
        /// query assigned here is re-run on each enumeration.
        /// </summary>
        public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningType { get; set; }
        public Boolean IsUnique { get; set; }
        public Boolean IsOrdered { get; set; }
        public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningFeatureMembership { get; set; }
        public Boolean IsComposite { get; set; }
        public Boolean IsEnd { get; set; }
        public Identity EndOwningType { get; set; }
        public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
        public Boolean IsDerived { get; set; }
        public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
        public Boolean IsPortion { get; set; }
        public Boolean IsVariable { get; set; }
        public Boolean IsConstant { get; set; }
        public Identity OwnedReferenceSubsetting { get; set; }
        public Identity FeatureTarget { get; set; }
        public Identity CrossFeature { get; set; }
        /// <summary>
        /// Unassigned, this holds the zero value of FeatureDirectionKind, like any enum field.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        public Identity OwnedCrossSubsetting { get; set; }
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
        public Boolean IsAbstract { get; set; }
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
        public Boolean IsSufficient { get; set; }
        public Identity OwnedConjugator { get; set; }
        public Boolean IsConjugated { get; set; }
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
        public Identity OwningMembership { get; set; }
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// Unlike the other references, this is a String, not an Identity, and it starts null.
        /// </summary>
        public String ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Holds plain strings rather than Identity values, and starts empty like the other
        /// collections.
        /// </summary>
        public IEnumerable<String> AliasIds { get; set; } = Enumerable.Empty<String>();
        /// <summary>
        /// The declared and plain short-name and name properties are independent storage. Setting
        /// one does not update any other.
        /// </summary>
        public String DeclaredShortName { get; set; }
        public String DeclaredName { get; set; }
        public String ShortName { get; set; }
        public String Name { get; set; }
        /// <summary>
        /// Stored as given; nothing here builds it from Name or from the owning references.
        /// </summary>
        public String QualifiedName { get; set; }
        public Boolean IsImpliedIncluded { get; set; }
        public Boolean IsLibraryElement { get; set; }
        /// <summary>
        /// Starts empty like the other collections. Nothing ties its length or order to Parameter
        /// or Input.
        /// </summary>
        public IEnumerable<Identity> Argument { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// A single reference that starts null, and nothing here checks it against Type or
        /// Behavior.
        /// </summary>
        public Identity InstantiatedType { get; set; }
    }
}
