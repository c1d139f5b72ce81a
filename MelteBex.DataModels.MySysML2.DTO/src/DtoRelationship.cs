/*
 * Holds the data of one relationship as plain settable properties: references to other elements as
 * Identity values or sequences of them, names as strings, and flags as bools. No property
 * computes, checks or links values, and each one reads and writes only its own backing field.
 * Whatever code fills the object decides whether related values agree, such as Owner with
 * OwningNamespace, or Name with DeclaredName. Collection properties start as empty sequences, so a
 * freshly built instance reads as empty lists rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and declares no constructor, so every Identity and string property
    /// starts at its default and every collection starts as an empty sequence.
    /// </summary>
    public class DtoRelationship : IDtoBase
    {
        Identity owningMembership;
        public Identity OwningMembership
        {
            get => owningMembership;
            set => owningMembership = value;
        }
        Identity owningRelationship;
        public Identity OwningRelationship
        {
            get => owningRelationship;
            set => owningRelationship = value;
        }
        Identity owningNamespace;
        public Identity OwningNamespace
        {
            get => owningNamespace;
            set => owningNamespace = value;
        }
        string elementId;
        public string ElementId
        {
            get => elementId;
            set => elementId = value;
        }
        /// <summary>
        /// The setter stores the given sequence reference as is. Assigning null replaces the empty
        /// default, so readers can then get null. A deferred LINQ query stored here is run again
        /// each time a reader enumerates it.
        /// </summary>
        IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship
        {
            get => ownedRelationship;
            set => ownedRelationship = value;
        }
        Identity owner;
        public Identity Owner
        {
            get => owner;
            set => owner = value;
        }
        IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement
        {
            get => ownedElement;
            set => ownedElement = value;
        }
        IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
        {
            get => documentation;
            set => documentation = value;
        }
        IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
        {
            get => ownedAnnotation;
            set => ownedAnnotation = value;
        }
        IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
        {
            get => textualRepresentation;
            set => textualRepresentation = value;
        }
        IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds
        {
            get => aliasIds;
            set => aliasIds = value;
        }
        /// <summary>
        /// DeclaredShortName and ShortName are separate fields, as are DeclaredName and Name below,
        /// so setting one never updates the other.
        /// </summary>
        string declaredShortName;
        public string DeclaredShortName
        {
            get => declaredShortName;
            set => declaredShortName = value;
        }
        string declaredName;
        public string DeclaredName
        {
            get => declaredName;
            set => declaredName = value;
        }
        string shortName;
        public string ShortName
        {
            get => shortName;
            set => shortName = value;
        }
        string name;
        public string Name
        {
            get => name;
            set => name = value;
        }
        /// <summary>
        /// QualifiedName is stored as given and is not built from Name or from any owner property.
        /// </summary>
        string qualifiedName;
        public string QualifiedName
        {
            get => qualifiedName;
            set => qualifiedName = value;
        }
        /// <summary>
        /// Both flags in this group default to false until a caller sets them.
        /// </summary>
        bool isImpliedIncluded;
        public bool IsImpliedIncluded
        {
            get => isImpliedIncluded;
            set => isImpliedIncluded = value;
        }
        bool isLibraryElement;
        public bool IsLibraryElement
        {
            get => isLibraryElement;
            set => isLibraryElement = value;
        }
        /// <summary>
        /// RelatedElement, Target and Source are independent sequences, and the object does not
        /// derive any one of them from the others.
        /// </summary>
        IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedElement
        {
            get => relatedElement;
            set => relatedElement = value;
        }
        IEnumerable<Identity> target = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target
        {
            get => target;
            set => target = value;
        }
        IEnumerable<Identity> source = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source
        {
            get => source;
            set => source = value;
        }
        /// <summary>
        /// A single Identity reference that stays at its default until set, unlike
        /// OwnedRelatedElement below, which starts empty.
        /// </summary>
        Identity owningRelatedElement;
        public Identity OwningRelatedElement
        {
            get => owningRelatedElement;
            set => owningRelatedElement = value;
        }
        IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelatedElement
        {
            get => ownedRelatedElement;
            set => ownedRelatedElement = value;
        }
        /// <summary>
        /// IsImplied is a separate field from IsImpliedIncluded, and changing one leaves the other
        /// as it was.
        /// </summary>
        bool isImplied;
        public bool IsImplied
        {
            get => isImplied;
            set => isImplied = value;
        }
    }
}
