/*
 * A plain data holder for one type-featuring relationship, with the same pattern of fields and
 * properties as the other DTO classes. Relationship ends are stored as Identity values,
 * collections start empty, single links and strings start as null, and flags start as false. None
 * of its members compute, validate or cross-check one another.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// The class implements IDtoBase and adds only stored properties; it has no constructor logic.
    /// </summary>
    public class DtoTypeFeaturing : IDtoBase
    {

        /// <summary>
        /// RelatedElement, Target and Source are independent sequences. Setting Target does not
        /// change RelatedElement, so a consumer that expects one to contain the other depends on
        /// how the object was filled.
        /// </summary>
        private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedElement { get { return relatedElement; } set { relatedElement = value; } }
        private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get { return target; } set { target = value; } }
        private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get { return source; } set { source = value; } }
        /// <summary>
        /// OwningRelatedElement is a single link that defaults to null, while OwnedRelatedElement
        /// is a collection that defaults to empty, so an unset value reads differently for each.
        /// </summary>
        private Identity owningRelatedElement;
        public Identity OwningRelatedElement { get { return owningRelatedElement; } set { owningRelatedElement = value; } }
        private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelatedElement { get { return ownedRelatedElement; } set { ownedRelatedElement = value; } }
        /// <summary>
        /// IsImplied is a separate stored flag from IsImpliedIncluded below, and neither one sets
        /// the other.
        /// </summary>
        private bool isImplied;
        public bool IsImplied { get { return isImplied; } set { isImplied = value; } }
        private Identity owningMembership;
        public Identity OwningMembership { get { return owningMembership; } set { owningMembership = value; } }
        private Identity owningRelationship;
        public Identity OwningRelationship { get { return owningRelationship; } set { owningRelationship = value; } }
        private Identity owningNamespace;
        public Identity OwningNamespace { get { return owningNamespace; } set { owningNamespace = value; } }
        private string elementId;
        public string ElementId { get { return elementId; } set { elementId = value; } }
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get { return ownedRelationship; } set { ownedRelationship = value; } }
        private Identity owner;
        public Identity Owner { get { return owner; } set { owner = value; } }
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get { return ownedElement; } set { ownedElement = value; } }
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get { return documentation; } set { documentation = value; } }
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get { return ownedAnnotation; } set { ownedAnnotation = value; } }
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get { return textualRepresentation; } set { textualRepresentation = value; } }
        /// <summary>
        /// As in the other DTO classes, AliasIds holds strings rather than Identity values.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get { return aliasIds; } set { aliasIds = value; } }
        private string declaredShortName;
        public string DeclaredShortName { get { return declaredShortName; } set { declaredShortName = value; } }
        private string declaredName;
        public string DeclaredName { get { return declaredName; } set { declaredName = value; } }
        private string shortName;
        public string ShortName { get { return shortName; } set { shortName = value; } }
        private string name;
        public string Name { get { return name; } set { name = value; } }
        private string qualifiedName;
        public string QualifiedName { get { return qualifiedName; } set { qualifiedName = value; } }
        private bool isImpliedIncluded;
        public bool IsImpliedIncluded { get { return isImpliedIncluded; } set { isImpliedIncluded = value; } }
        private bool isLibraryElement;
        public bool IsLibraryElement { get { return isLibraryElement; } set { isLibraryElement = value; } }
        /// <summary>
        /// FeatureOfType, FeaturingType and OwningFeatureOfType are three independent single links,
        /// each null until set. OwningFeatureOfType is not derived from FeatureOfType or Owner, so
        /// a consumer needs to check each one it reads.
        /// </summary>
        private Identity featureOfType;
        public Identity FeatureOfType { get { return featureOfType; } set { featureOfType = value; } }
        private Identity featuringType;
        public Identity FeaturingType { get { return featuringType; } set { featuringType = value; } }
        private Identity owningFeatureOfType;
        public Identity OwningFeatureOfType { get { return owningFeatureOfType; } set { owningFeatureOfType = value; } }

    }
}
