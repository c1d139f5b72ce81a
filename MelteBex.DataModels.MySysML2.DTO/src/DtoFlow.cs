/*
 * Holds one flow element as a flat bag of public settable properties with no behaviour of its own,
 * so whatever fills it and whatever reads it decide every value. Links to other elements are
 * stored as Identity values, either singly or as sequences, while flags, names and the element id
 * are plain bool and string values. No call order is required and no member depends on another, so
 * setting one property never updates a related one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Each property is an auto-property with a public setter, so a caller can overwrite any value,
	/// including replacing a collection wholesale. For example, a freshly constructed instance
	/// reports Type.Count() as 0, Owner as null and IsAbstract as false.
	/// </summary>
	public class DtoFlow: IDtoBase
	{
		/// <summary>
		/// Every sequence property starts as Enumerable.Empty, which is a shared empty instance, so
		/// a new object can be enumerated without null checks. Because the type is IEnumerable, an
		/// assigned sequence may be a deferred LINQ query that runs again on each enumeration;
		/// materialise it with ToList or ToArray if it must be read more than once cheaply.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> RelatedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Association { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> ConnectorEnd { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Single Identity references have no initializer, unlike the sequences, so they stay null
		/// until assigned and readers must check for null.
		/// </summary>
		public Identity SourceFeature { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> TargetFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public Identity DefaultFeaturingType { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> Behavior { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Parameter { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public Identity OwningType { get; set; }
		/// <summary>
		/// Boolean flags default to false when not set, so an unset flag reads the same as an
		/// explicit false.
		/// </summary>
		public bool IsUnique { get; set; }
		public bool IsOrdered { get; set; }
		/// <summary>
		/// Type, like every sequence here, is only initialised at construction, and a later
		/// assignment of null is stored as given.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Type { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public Identity OwningFeatureMembership { get; set; }
		public bool IsComposite { get; set; }
		public bool IsEnd { get; set; }
		public Identity EndOwningType { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedTyping { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeaturingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public bool IsDerived { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> ChainingFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public bool IsPortion { get; set; }
		public bool IsVariable { get; set; }
		public bool IsConstant { get; set; }
		public Identity OwnedReferenceSubsetting { get; set; }
		public Identity FeatureTarget { get; set; }
		public Identity CrossFeature { get; set; }
		/// <summary>
		/// Direction is an enum with no initializer, so it starts at the underlying value 0 of
		/// FeatureDirectionKind, whichever member that is.
		/// </summary>
		public FeatureDirectionKind Direction { get; set; }
		public Identity OwnedCrossSubsetting { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> RelatedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Target { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Source { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public Identity OwningRelatedElement { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public bool IsImplied { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Feature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Input { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Output { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public bool IsAbstract { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> EndFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public bool IsSufficient { get; set; }
		public Identity OwnedConjugator { get; set; }
		public bool IsConjugated { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Multiplicity holds a single reference rather than a sequence, so it follows the
		/// null-until-set rule for single links.
		/// </summary>
		public Identity Multiplicity { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> UnioningType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> IntersectingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DifferencingType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Membership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Member { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public Identity OwningMembership { get; set; }
		public Identity OwningRelationship { get; set; }
		public Identity OwningNamespace { get; set; }
		/// <summary>
		/// ElementId is a plain string rather than an Identity, and it is null on a new instance
		/// because nothing here generates it.
		/// </summary>
		public string ElementId { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public Identity Owner { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Documentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// AliasIds holds strings rather than Identity values, and it also defaults to an empty
		/// sequence.
		/// </summary>
		public System.Collections.Generic.IEnumerable<string> AliasIds { get; set; } = System.Linq.Enumerable.Empty<string>();
		/// <summary>
		/// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are stored
		/// independently, so setting DeclaredName leaves Name unchanged; all five are null until
		/// assigned.
		/// </summary>
		public string DeclaredShortName { get; set; }
		public string DeclaredName { get; set; }
		public string ShortName { get; set; }
		public string Name { get; set; }
		public string QualifiedName { get; set; }
		/// <summary>
		/// IsImpliedIncluded and IsLibraryElement follow the same false-by-default rule as the
		/// other flags.
		/// </summary>
		public bool IsImpliedIncluded { get; set; }
		public bool IsLibraryElement { get; set; }
		/// <summary>
		/// PayloadType starts empty like the earlier sequences, so code that reads these last
		/// properties can rely on the same defaults as the rest of the class.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> PayloadType { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// TargetInputFeature, SourceOutputFeature and PayloadFeature are single references, so
		/// each is null until it is set.
		/// </summary>
		public Identity TargetInputFeature { get; set; }
		public Identity SourceOutputFeature { get; set; }
		/// <summary>
		/// FlowEnd and Interaction start empty, and a new instance leaves them empty until a caller
		/// assigns a sequence.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> FlowEnd { get; set; } = System.Linq.Enumerable.Empty<Identity>();
		public Identity PayloadFeature { get; set; }
		public System.Collections.Generic.IEnumerable<Identity> Interaction { get; set; } = System.Linq.Enumerable.Empty<Identity>();

	}///end public class DtoFlow
}
