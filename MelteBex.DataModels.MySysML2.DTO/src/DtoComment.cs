/*
 * Holds the data of one Comment model element as a plain transfer object: every public property is
 * a get/set pair over a private field, with no validation, derivation or change notification.
 * Links to other elements are carried as Identity values or sequences of them. Names, identifier,
 * locale and body are plain strings, and two flags are booleans. Every sequence starts as an empty
 * enumerable, so a new instance yields no items instead of null. No property reads or updates
 * another, so callers must keep related values consistent themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Class of model element Comment
    /// </summary>
    public class DtoComment : IDtoBase
    {
        /// <summary>
        /// The value for property 'AnnotatedElement'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> AnnotatedElement 
        { 
            get
            {
                // Returns the stored reference as is, so a caller that enumerates it sees the same
                // sequence object that was last assigned.
                return annotatedElement;
            }
            set
            {
                // Stores the given reference without copying or checking it. Assigning null makes
                // the getter return null, and assigning a lazy LINQ query means it is re-run on
                // each enumeration.
                annotatedElement = value;
            }
        }
        /// <summary>
        /// Starts empty rather than null so a freshly built instance can be enumerated before any
        /// setter runs.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> annotatedElement = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'OwnedAnnotatingRelationship'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotatingRelationship 
        { 
            get
            {
                return ownedAnnotatingRelationship;
            }
            set
            {
                ownedAnnotatingRelationship = value;
            }
        }
        /// <summary>
        /// Same empty default as the other sequence fields; no code here ties its contents to
        /// OwningAnnotatingRelationship or Annotation.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotatingRelationship = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'OwningAnnotatingRelationship'
        /// </summary>
        public Identity OwningAnnotatingRelationship 
        { 
            get
            {
                return owningAnnotatingRelationship;
            }
            set
            {
                owningAnnotatingRelationship = value;
            }
        }
        /// <summary>
        /// Left at the default value of Identity until assigned, unlike the sequence fields, which
        /// get an explicit empty default.
        /// </summary>
        private Identity owningAnnotatingRelationship;

        /// <summary>
        /// The value for property 'Annotation'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Annotation 
        { 
            get
            {
                return annotation;
            }
            set
            {
                annotation = value;
            }
        }
        /// <summary>
        /// Kept separately from OwnedAnnotation; setting one never changes the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> annotation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'OwningMembership'
        /// </summary>
        public Identity OwningMembership 
        { 
            get
            {
                return owningMembership;
            }
            set
            {
                owningMembership = value;
            }
        }
        /// <summary>
        /// Independent of OwningRelationship and OwningNamespace, so assigning a membership here
        /// does not fill in either of those properties.
        /// </summary>
        private Identity owningMembership;

        /// <summary>
        /// The value for property 'OwningRelationship'
        /// </summary>
        public Identity OwningRelationship 
        { 
            get
            {
                return owningRelationship;
            }
            set
            {
                owningRelationship = value;
            }
        }
        /// <summary>
        /// Holds whatever was assigned; Owner is a separate field and is not derived from this
        /// value.
        /// </summary>
        private Identity owningRelationship;

        /// <summary>
        /// The value for property 'OwningNamespace'
        /// </summary>
        public Identity OwningNamespace 
        { 
            get
            {
                return owningNamespace;
            }
            set
            {
                owningNamespace = value;
            }
        }
        /// <summary>
        /// Not computed from OwningMembership; the caller supplies it directly.
        /// </summary>
        private Identity owningNamespace;

        /// <summary>
        /// The value for property 'ElementId'
        /// </summary>
        public string ElementId 
        { 
            get
            {
                return elementId;
            }
            set
            {
                // Any string, including null or an empty string, is accepted without checking.
                // Callers that rely on a unique or non-empty id must ensure it before assigning.
                elementId = value;
            }
        }
        private string elementId;

        /// <summary>
        /// The value for property 'OwnedRelationship'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship 
        { 
            get
            {
                return ownedRelationship;
            }
            set
            {
                ownedRelationship = value;
            }
        }
        /// <summary>
        /// Separate from OwnedElement, so adding an Identity here does not make it appear in
        /// OwnedElement.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'Owner'
        /// </summary>
        public Identity Owner 
        { 
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }
        /// <summary>
        /// Not derived from OwningRelationship; both must be set if both are needed.
        /// </summary>
        private Identity owner;

        /// <summary>
        /// The value for property 'OwnedElement'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement 
        { 
            get
            {
                return ownedElement;
            }
            set
            {
                ownedElement = value;
            }
        }
        /// <summary>
        /// Starts empty and changes only when the setter is called with a new sequence.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'Documentation'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Documentation 
        { 
            get
            {
                return documentation;
            }
            set
            {
                documentation = value;
            }
        }
        /// <summary>
        /// Stored apart from OwnedElement and OwnedRelationship, with no overlap check between
        /// them.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'OwnedAnnotation'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation 
        { 
            get
            {
                return ownedAnnotation;
            }
            set
            {
                ownedAnnotation = value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'TextualRepresentation'
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation 
        { 
            get
            {
                return textualRepresentation;
            }
            set
            {
                textualRepresentation = value;
            }
        }
        /// <summary>
        /// Same empty-by-default rule as the other Identity sequences.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();

        /// <summary>
        /// The value for property 'AliasIds'
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds 
        { 
            get
            {
                return aliasIds;
            }
            set
            {
                aliasIds = value;
            }
        }
        /// <summary>
        /// Uses an empty string sequence by default, so iterating alias ids on a new instance
        /// yields nothing.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// The value for property 'DeclaredShortName'
        /// </summary>
        public string DeclaredShortName 
        { 
            get
            {
                return declaredShortName;
            }
            set
            {
                declaredShortName = value;
            }
        }
        /// <summary>
        /// Stored independently of ShortName; setting a declared short name leaves ShortName as it
        /// was.
        /// </summary>
        private string declaredShortName;

        /// <summary>
        /// The value for property 'DeclaredName'
        /// </summary>
        public string DeclaredName 
        { 
            get
            {
                return declaredName;
            }
            set
            {
                declaredName = value;
            }
        }
        /// <summary>
        /// Not copied into Name by any code here; Name keeps its own value until set.
        /// </summary>
        private string declaredName;

        /// <summary>
        /// The value for property 'ShortName'
        /// </summary>
        public string ShortName 
        { 
            get
            {
                return shortName;
            }
            set
            {
                shortName = value;
            }
        }
        /// <summary>
        /// Defaults to null like every string field here, since no initializer is given.
        /// </summary>
        private string shortName;

        /// <summary>
        /// The value for property 'Name'
        /// </summary>
        public string Name 
        { 
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        private string name;

        /// <summary>
        /// The value for property 'QualifiedName'
        /// </summary>
        public string QualifiedName 
        { 
            get
            {
                return qualifiedName;
            }
            set
            {
                qualifiedName = value;
            }
        }
        /// <summary>
        /// Accepted as given; nothing here builds it from Name or OwningNamespace.
        /// </summary>
        private string qualifiedName;

        /// <summary>
        /// The value for property 'IsImpliedIncluded'
        /// </summary>
        public bool IsImpliedIncluded 
        { 
            get
            {
                return isImpliedIncluded;
            }
            set
            {
                isImpliedIncluded = value;
            }
        }
        /// <summary>
        /// Defaults to false until assigned, since bool fields start at false.
        /// </summary>
        private bool isImpliedIncluded;

        /// <summary>
        /// The value for property 'IsLibraryElement'
        /// </summary>
        public bool IsLibraryElement 
        { 
            get
            {
                return isLibraryElement;
            }
            set
            {
                isLibraryElement = value;
            }
        }
        /// <summary>
        /// Also defaults to false; no other property reads it.
        /// </summary>
        private bool isLibraryElement;

        /// <summary>
        /// The value for property 'Locale'
        /// </summary>
        public string Locale 
        { 
            get
            {
                return locale;
            }
            set
            {
                locale = value;
            }
        }
        /// <summary>
        /// Stored as a free-form string with no format check, and null until set.
        /// </summary>
        private string locale;

        /// <summary>
        /// The value for property 'Body'
        /// </summary>
        public string Body 
        { 
            get
            {
                return body;
            }
            set
            {
                // Replaces the body text wholesale; there is no trimming or length limit.
                body = value;
            }
        }
        private string body;

    }
}
