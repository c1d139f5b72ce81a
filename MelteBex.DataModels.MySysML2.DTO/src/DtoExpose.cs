using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MySysML2.Base;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Plain data holder for an expose relationship. It does no validation and derives no property
    /// from another, so callers must keep related values consistent.
    /// </summary>
    public class DtoExpose: IDtoBase
    {
        private Identity importOwningNamespace;
        private bool isRecursive;
        private Identity importedElement;
        /// <summary>
        /// Collections start as empty sequences so a fresh instance can be enumerated without a
        /// null check. Setters store the given reference as is, so that guarantee lasts only until
        /// a setter runs.
        /// </summary>
        private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
        private Identity owningRelatedElement;
        private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
        private bool isImplied;
        private Identity owningRelationship;
        private Identity owningMembership;
        private Identity owningNamespace;
        /// <summary>
        /// Uninitialised string fields are null, not empty, until assigned.
        /// </summary>
        private string elementId;
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        private Identity owner;
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// Declared and effective names are separate fields. Nothing here fills Name or ShortName
        /// from DeclaredName or DeclaredShortName.
        /// </summary>
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        /// <summary>
        /// Until set, this is the enum's zero value, and the bool flags start false.
        /// </summary>
        private VisibilityKind visibility;
        private bool isImportAll;

        public Identity ImportOwningNamespace
        {
            get => importOwningNamespace;
            set { importOwningNamespace = value; }
        }
        public bool IsRecursive
        {
            get => isRecursive;
            set { isRecursive = value; }
        }
        public Identity ImportedElement
        {
            get => importedElement;
            set { importedElement = value; }
        }
        /// <summary>
        /// RelatedElement, Target and Source are stored independently. Nothing checks that Source
        /// and Target are contained in RelatedElement.
        /// </summary>
        public IEnumerable<Identity> RelatedElement
        {
            // The stored sequence is returned directly. A lazy LINQ query re-runs on each
            // enumeration, and later changes to an assigned list show through here.
            get => relatedElement;
            set { relatedElement = value; }
        }
        public IEnumerable<Identity> Target
        {
            get => target;
            set { target = value; }
        }
        public IEnumerable<Identity> Source
        {
            get => source;
            set { source = value; }
        }
        public Identity OwningRelatedElement
        {
            get => owningRelatedElement;
            set { owningRelatedElement = value; }
        }
        public IEnumerable<Identity> OwnedRelatedElement
        {
            get => ownedRelatedElement;
            set { ownedRelatedElement = value; }
        }
        public bool IsImplied
        {
            get => isImplied;
            set { isImplied = value; }
        }
        public Identity OwningMembership
        {
            get => owningMembership;
            set { owningMembership = value; }
        }
        public Identity OwningRelationship
        {
            get => owningRelationship;
            set { owningRelationship = value; }
        }
        /// <summary>
        /// OwningNamespace is independent of ImportOwningNamespace, and neither is kept in step
        /// with Owner.
        /// </summary>
        public Identity OwningNamespace
        {
            get => owningNamespace;
            set { owningNamespace = value; }
        }
        public string ElementId
        {
            get => elementId;
            set { elementId = value; }
        }
        public IEnumerable<Identity> OwnedRelationship
        {
            get => ownedRelationship;
            set { ownedRelationship = value; }
        }
        public Identity Owner
        {
            get => owner;
            set { owner = value; }
        }
        public IEnumerable<Identity> OwnedElement
        {
            get => ownedElement;
            set { ownedElement = value; }
        }

        public IEnumerable<Identity> Documentation
        {
            get => documentation;
            set { documentation = value; }
        }
        public IEnumerable<Identity> OwnedAnnotation
        {
            get => ownedAnnotation;
            set { ownedAnnotation = value; }
        }
        public IEnumerable<Identity> TextualRepresentation
        {
            get => textualRepresentation;
            set { textualRepresentation = value; }
        }
        public IEnumerable<string> AliasIds
        {
            get => aliasIds;
            set { aliasIds = value; }
        }
        public string DeclaredShortName
        {
            get => declaredShortName;
            set { declaredShortName = value; }
        }
        public string DeclaredName
        {
            get => declaredName;
            set { declaredName = value; }
        }
        public string ShortName
        {
            get => shortName;
            set { shortName = value; }
        }
        public string Name
        {
            get => name;
            set { name = value; }
        }
        public string QualifiedName
        {
            get => qualifiedName;
            set { qualifiedName = value; }
        }
        public bool IsImpliedIncluded
        {
            get => isImpliedIncluded;
            set { isImpliedIncluded = value; }
        }
        public bool IsLibraryElement
        {
            get => isLibraryElement;
            set { isLibraryElement = value; }
        }
        public VisibilityKind Visibility
        {
            get => visibility;
            set { visibility = value; }
        }
        public bool IsImportAll
        {
            get => isImportAll;
            set { isImportAll = value; }
        }
    }
}
