/*
 * Holds one predicate element's data as a plain transfer object with no behaviour. Links to other
 * elements are held as Identity values rather than object references. Every collection starts as
 * an empty sequence, so it can be enumerated without a null check. Single references and strings
 * start unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Every property is a public get/set with no checks. Nothing keeps related lists in step, such
	/// as Feature against OwnedFeature, or Input and Output against Parameter; whoever fills the
	/// object decides whether they agree.
	/// </summary>
	public class DtoPredicate : IDtoBase
	{
		/// <summary>
		/// The empty default lasts only until a setter runs; assigning null replaces it, and
		/// enumerating would then throw.
		/// </summary>
		public IEnumerable<Identity> Expression { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Single references like this one hold their type's default value until set, unlike the
		/// collections.
		/// </summary>
		public Identity Result { get; set; }
		/// <summary>
		/// Plain flags such as this one start as false, so a missing value cannot be told apart
		/// from an explicit false.
		/// </summary>
		public bool IsModelLevelEvaluable { get; set; }
		public IEnumerable<Identity> Step { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
		public bool IsAbstract { get; set; }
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
		public Identity OwningMembership { get; set; }
		public Identity OwningRelationship { get; set; }
		public Identity OwningNamespace { get; set; }
		/// <summary>
		/// ElementId is a plain string rather than an Identity and starts as null.
		/// </summary>
		public string ElementId { get; set; }
		public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
		public Identity Owner { get; set; }
		public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Aliases are kept as raw strings, not Identity values, and default to an empty sequence.
		/// </summary>
		public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
		public string DeclaredShortName { get; set; }
		public string DeclaredName { get; set; }
		public string ShortName { get; set; }
		/// <summary>
		/// Name and DeclaredName, like ShortName and DeclaredShortName, are stored independently;
		/// no code here derives one from the other.
		/// </summary>
		public string Name { get; set; }
		public string QualifiedName { get; set; }
		public bool IsImpliedIncluded { get; set; }
		/// <summary>
		/// As the last flag, IsLibraryElement also defaults to false when not set.
		/// </summary>
		public bool IsLibraryElement { get; set; }
	}
}
