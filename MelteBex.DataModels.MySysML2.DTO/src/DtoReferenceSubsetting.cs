/*
 * Holds the data of one reference subsetting relationship in plain fields behind pass-through
 * properties. The shape matches a redefinition record, except that the last pair of references
 * names the referenced and referencing features. Getters return fields unchanged and setters
 * overwrite them without validation. No derived values are computed and no call order is required.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	public class DtoReferenceSubsetting : IDtoBase
	{
		/// <summary>
		/// Single Identity fields have no initializer and keep their type's default until assigned.
		/// </summary>
		private Identity _subsettedFeature;
		public Identity SubsettedFeature
		{
			get { return _subsettedFeature; }
			set { _subsettedFeature = value; }
		}
		private Identity _subsettingFeature;
		public Identity SubsettingFeature
		{
			get { return _subsettingFeature; }
			set { _subsettingFeature = value; }
		}
		private Identity _owningFeature;
		public Identity OwningFeature
		{
			get { return _owningFeature; }
			set { _owningFeature = value; }
		}
		private Identity _owningType;
		public Identity OwningType
		{
			get { return _owningType; }
			set { _owningType = value; }
		}
		private Identity _general;
		public Identity General
		{
			get { return _general; }
			set { _general = value; }
		}
		private Identity _specific;
		public Identity Specific
		{
			get { return _specific; }
			set { _specific = value; }
		}
		/// <summary>
		/// Sequence fields begin as empty sequences rather than null. A setter stores the given
		/// reference as is: a null assignment removes the empty default, and a lazily evaluated
		/// sequence is re-enumerated on each read.
		/// </summary>
		private IEnumerable<Identity> _relatedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> RelatedElement
		{
			get { return _relatedElement;  }
            set { _relatedElement = value; }
        }
		private IEnumerable<Identity> _target = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target
		{
			get { return _target;  }
            set { _target = value; }
        }
		private IEnumerable<Identity> _source = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source
		{
			get { return _source;  }
            set { _source = value; }
        }
		private Identity _owningRelatedElement;
		public Identity OwningRelatedElement
		{
			get { return _owningRelatedElement; }
			set { _owningRelatedElement = value; }
		}
		private IEnumerable<Identity> _ownedRelatedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRelatedElement
		{
			get { return _ownedRelatedElement;  }
            set { _ownedRelatedElement = value; }
        }
		/// <summary>
		/// Flags default to false until set.
		/// </summary>
		private bool _isImplied;
		public bool IsImplied
		{
			get { return _isImplied; }
			set { _isImplied = value; }
		}
		private Identity _owningMembership;
		public Identity OwningMembership
		{
			get { return _owningMembership; }
			set { _owningMembership = value; }
		}
		private Identity _owningRelationship;
		public Identity OwningRelationship
		{
			get { return _owningRelationship; }
			set { _owningRelationship = value; }
		}
		private Identity _owningNamespace;
		public Identity OwningNamespace
		{
			get { return _owningNamespace; }
			set { _owningNamespace = value; }
		}
		/// <summary>
		/// ElementId and the name strings start as null and are never filled in by this class.
		/// </summary>
		private string _elementId;
		public string ElementId
		{
			get { return _elementId; }
			set { _elementId = value; }
		}
		private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRelationship
		{
			get { return _ownedRelationship;  }
            set { _ownedRelationship = value; }
        }
		private Identity _owner;
		public Identity Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedElement
		{
			get { return _ownedElement;  }
            set { _ownedElement = value; }
        }
		private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation
		{
			get { return _documentation;  }
            set { _documentation = value; }
        }
		private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation
		{
			get { return _ownedAnnotation;  }
            set { _ownedAnnotation = value; }
        }
		private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation
		{
			get { return _textualRepresentation;  }
            set { _textualRepresentation = value; }
        }
		/// <summary>
		/// Alias ids are plain strings, not Identity values, and default to an empty sequence.
		/// </summary>
		private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
		public IEnumerable<string> AliasIds
		{
			get { return _aliasIds;  }
            set { _aliasIds = value; }
        }
		private string _declaredShortName;
		public string DeclaredShortName
		{
			get { return _declaredShortName; }
			set { _declaredShortName = value; }
		}
		private string _declaredName;
		public string DeclaredName
		{
			get { return _declaredName; }
			set { _declaredName = value; }
		}
		/// <summary>
		/// Declared and plain forms of the short name and name are separate fields with no link
		/// between them.
		/// </summary>
		private string _shortName;
		public string ShortName
		{
			get { return _shortName; }
			set { _shortName = value; }
		}
		private string _name;
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// QualifiedName is not derived from Name or OwningNamespace; it holds only what a caller
		/// assigns.
		/// </summary>
		private string _qualifiedName;
		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}
		private bool _isImpliedIncluded;
		public bool IsImpliedIncluded
		{
			get { return _isImpliedIncluded; }
			set { _isImpliedIncluded = value; }
		}
		private bool _isLibraryElement;
		public bool IsLibraryElement
		{
			get { return _isLibraryElement; }
			set { _isLibraryElement = value; }
		}
		/// <summary>
		/// ReferencedFeature and ReferencingFeature are not tied to SubsettedFeature and
		/// SubsettingFeature. Each pair must be set on its own, because assigning one never updates
		/// the other.
		/// </summary>
		private Identity _referencedFeature;
		public Identity ReferencedFeature
		{
			get { return _referencedFeature; }
			set { _referencedFeature = value; }
		}
		private Identity _referencingFeature;
		public Identity ReferencingFeature
		{
			get { return _referencingFeature; }
			set { _referencingFeature = value; }
		}
	}
}
