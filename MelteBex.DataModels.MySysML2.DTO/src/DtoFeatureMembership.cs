using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.MySysML2.Util;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// A plain mutable record. No property validates, trims or cross-checks another, so pairs such
    /// as MemberElementId and MemberElement, or Name and DeclaredName, can disagree unless the code
    /// that fills the record keeps them consistent.
    /// </summary>
    public class DtoFeatureMembership : IDtoBase
    {
        /// <summary>
        /// Reference and string members start as null and stay null until set, so consumers should
        /// expect null from any of them.
        /// </summary>
        Identity _ownedMemberElement;

        public Identity OwnedMemberElement
        {
            get { return _ownedMemberElement; }
            set { _ownedMemberElement = value; }
        }

        string _ownedMemberElementId;

        public string OwnedMemberElementId
        {
            get { return _ownedMemberElementId; }
            set { _ownedMemberElementId = value; }
        }

        string _ownedMemberShortName;

        public string OwnedMemberShortName
        {
            get { return _ownedMemberShortName; }
            set { _ownedMemberShortName = value; }
        }

        string _ownedMemberName;

        public string OwnedMemberName
        {
            get { return _ownedMemberName; }
            set { _ownedMemberName = value; }
        }

        string _memberElementId;

        public string MemberElementId
        {
            get { return _memberElementId; }
            set { _memberElementId = value; }
        }

        Identity _membershipOwningNamespace;

        public Identity MembershipOwningNamespace
        {
            get { return _membershipOwningNamespace; }
            set { _membershipOwningNamespace = value; }
        }

        string _memberShortName;

        public string MemberShortName
        {
            get { return _memberShortName; }
            set { _memberShortName = value; }
        }

        Identity _memberElement;

        public Identity MemberElement
        {
            get { return _memberElement; }
            set { _memberElement = value; }
        }

        string _memberName;

        public string MemberName
        {
            get { return _memberName; }
            set { _memberName = value; }
        }

        /// <summary>
        /// Until set, this holds the enum's zero value rather than a value chosen for this
        /// membership.
        /// </summary>
        VisibilityKind _visibility;

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>
        /// Every sequence property starts as an empty sequence, so a newly built record enumerates
        /// to nothing rather than throwing. Only an explicit null assignment makes one null.
        /// Enumerable.Empty hands out one shared instance, which is harmless because it cannot be
        /// modified.
        /// </summary>
        IEnumerable<Identity> _relatedElement = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> RelatedElement
        {
            get { return _relatedElement; }
            // The setter stores the caller's sequence itself, not a copy. A deferred LINQ query
            // assigned here runs again on each enumeration, and later changes to a list by its
            // owner show through.
            set { _relatedElement = value; }
        }

        IEnumerable<Identity> _target = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Target
        {
            get { return _target; }
            set { _target = value; }
        }

        IEnumerable<Identity> _source = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Source
        {
            get { return _source; }
            set { _source = value; }
        }

        Identity _owningRelatedElement;

        public Identity OwningRelatedElement
        {
            get { return _owningRelatedElement; }
            set { _owningRelatedElement = value; }
        }

        IEnumerable<Identity> _ownedRelatedElement = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRelatedElement
        {
            get { return _ownedRelatedElement; }
            set { _ownedRelatedElement = value; }
        }

        /// <summary>
        /// Unset flags read false, so a record that was never filled in reports IsImplied,
        /// IsImpliedIncluded and IsLibraryElement as false.
        /// </summary>
        bool _isImplied;

        public bool IsImplied
        {
            get { return _isImplied; }
            set { _isImplied = value; }
        }

        Identity _owningMembership;

        public Identity OwningMembership
        {
            get { return _owningMembership; }
            set { _owningMembership = value; }
        }

        Identity _owningRelationship;

        public Identity OwningRelationship
        {
            get { return _owningRelationship; }
            set { _owningRelationship = value; }
        }

        Identity _owningNamespace;

        public Identity OwningNamespace
        {
            get { return _owningNamespace; }
            set { _owningNamespace = value; }
        }

        string _elementId;

        public string ElementId
        {
            get { return _elementId; }
            set { _elementId = value; }
        }

        IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRelationship
        {
            get { return _ownedRelationship; }
            set { _ownedRelationship = value; }
        }

        Identity _owner;

        public Identity Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Documentation
        {
            get { return _documentation; }
            set { _documentation = value; }
        }

        IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnnotation
        {
            get { return _ownedAnnotation; }
            set { _ownedAnnotation = value; }
        }

        IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> TextualRepresentation
        {
            get { return _textualRepresentation; }
            set { _textualRepresentation = value; }
        }

        /// <summary>
        /// Aliases are carried as plain string identifiers, unlike the other sequences, which hold
        /// Identity values.
        /// </summary>
        IEnumerable<string> _aliasIds = Enumerable.Empty<string>();

        public IEnumerable<string> AliasIds
        {
            get { return _aliasIds; }
            set { _aliasIds = value; }
        }

        string _declaredShortName;

        public string DeclaredShortName
        {
            get { return _declaredShortName; }
            set { _declaredShortName = value; }
        }

        string _declaredName;

        public string DeclaredName
        {
            get { return _declaredName; }
            set { _declaredName = value; }
        }

        string _shortName;

        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        string _qualifiedName;

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        bool _isImpliedIncluded;

        public bool IsImpliedIncluded
        {
            get { return _isImpliedIncluded; }
            set { _isImpliedIncluded = value; }
        }

        bool _isLibraryElement;

        public bool IsLibraryElement
        {
            get { return _isLibraryElement; }
            set { _isLibraryElement = value; }
        }

        Identity _owningType;

        public Identity OwningType
        {
            get { return _owningType; }
            set { _owningType = value; }
        }

        Identity _ownedMemberFeature;

        public Identity OwnedMemberFeature
        {
            get { return _ownedMemberFeature; }
            set { _ownedMemberFeature = value; }
        }

    }
}
