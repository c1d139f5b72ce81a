/*
 * Holds one association element as a flat record. Each link to another element is an Identity
 * value rather than an object reference, so the record can carry its links without holding the
 * linked elements. Multi-valued links are IEnumerable<Identity> properties and single links are
 * plain Identity properties. Names and flags are strings and bools. The class has no behaviour of
 * its own, so whoever fills it must keep related properties consistent with one another.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class DtoAssociation : IDtoBase
    {
        /// <summary>
        /// Every collection property starts as an empty sequence, so a newly constructed record can
        /// be enumerated without a null check; that holds only until a caller assigns a different
        /// value through the setter.
        /// </summary>
        public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single-valued links have no initializer and start at the default value of Identity, so
        /// code reading them must handle a link that was never set.
        /// </summary>
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Flags start false, so a flag that was never set reads the same as one explicitly set to
        /// false.
        /// </summary>
        public bool IsImplied { get; set; }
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
        /// The element's own key is a plain string, unlike the Identity values used for links, and
        /// it stays null until assigned.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Aliases are kept as raw id strings rather than Identity values, and they default to an
        /// empty sequence.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// Declared and effective names are stored side by side, and nothing here derives one from
        /// the other, so each must be filled separately.
        /// </summary>
        public string DeclaredShortName { get; set; }
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public IEnumerable<Identity> RelatedType { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// SourceType holds a single value while TargetType next to it is a collection, so the two
        /// sides of the relationship are read differently.
        /// </summary>
        public Identity SourceType { get; set; }
        public IEnumerable<Identity> TargetType { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Setters store the sequence exactly as given; a lazily evaluated LINQ query assigned here
        /// is re-run on every enumeration.
        /// </summary>
        public IEnumerable<Identity> AssociationEnd { get; set; } = Enumerable.Empty<Identity>();
    }
}
