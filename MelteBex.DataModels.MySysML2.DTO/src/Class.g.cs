namespace MelteBex.DataModels.MySysML2.DTO
{
    using MelteBex.DataModels.WeltaTro.ModelTyping;
    using System.Collections.Generic;
    using System.Linq;

    public class DtoClass : global::MelteBex.DataModels.MySysML2.DTO.IDtoBase
    {
        public string ElementId { get; set; }

        public string? DeclaredShortName { get; set; }

        public string? DeclaredName { get; set; }

        public string? ShortName { get; set; }

        public string? Name { get; set; }

        public string? QualifiedName { get; set; }

        public Identity Owner { get; set; }

        public Identity OwningMembership { get; set; }

        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();

        public Identity OwningRelationship { get; set; }

        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();

        public Identity OwningNamespace { get; set; }

        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();

        public bool IsImpliedIncluded { get; set; }

        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();

        public bool IsLibraryElement { get; set; }

        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();

        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();

        public bool IsSufficient { get; set; }

        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();

        public Identity Multiplicity { get; set; }

        public Identity OwnedConjugator { get; set; }

        public bool IsConjugated { get; set; }

        public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();

        public bool IsAbstract { get; set; }

        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    }
}
