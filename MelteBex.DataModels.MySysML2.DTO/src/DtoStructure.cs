/*
 * Holds the data of one structure element as settable properties with no behavior, and implements
 * IDtoBase so it can be handled alongside the other DTO types. Links to other elements are stored
 * as Identity values or sequences of them, never as nested DTO objects, so consumers move through
 * the model by matching identities rather than by following object references. Every property has
 * an initializer, so a newly built instance is usable before anything is assigned: sequences are
 * empty, flags are false, and single links and strings hold their type's default.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoStructure : IDtoBase
    {
        /// <summary>
        /// Sequences start as Enumerable.Empty rather than null, so foreach or LINQ over any unset
        /// collection property needs no null check. If a caller assigns a deferred LINQ query here,
        /// that query runs again on every enumeration.
        /// </summary>
        public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Flags start false, so an instance that was never filled in reads as not abstract, not
        /// sufficient and not conjugated.
        /// </summary>
        public bool IsAbstract { get; set; } = default;
        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
        public bool IsSufficient { get; set; } = default;
        /// <summary>
        /// Single links hold default(Identity) until they are set, so code that reads them must
        /// handle the unset case and not assume a linked element exists.
        /// </summary>
        public Identity OwnedConjugator { get; set; } = default;
        public bool IsConjugated { get; set; } = default;
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
        public Identity Multiplicity { get; set; } = default;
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
        public Identity OwningMembership { get; set; } = default;
        public Identity OwningRelationship { get; set; } = default;
        public Identity OwningNamespace { get; set; } = default;
        /// <summary>
        /// ElementId is a plain string, not an Identity, and stays null until it is assigned.
        /// </summary>
        public string ElementId { get; set; } = default;
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; } = default;
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Aliases are kept as strings rather than Identity values, and like the other sequences
        /// they start empty rather than null.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// All name strings start null, so an element with no name and one whose name was never
        /// filled in cannot be told apart.
        /// </summary>
        public string DeclaredShortName { get; set; } = default;
        public string DeclaredName { get; set; } = default;
        public string ShortName { get; set; } = default;
        public string Name { get; set; } = default;
        public string QualifiedName { get; set; } = default;
        public bool IsImpliedIncluded { get; set; } = default;
        public bool IsLibraryElement { get; set; } = default;
    }
}
