/*
 * Holds the data of one redefinition relationship as a flat set of fields. Each field has a
 * property whose getter returns it and whose setter replaces it, with no checks, conversion or
 * side effects. References to other elements are Identity values, either single or in sequences.
 * Names, the element id and alias ids are strings, and flags are booleans. No member reads another
 * or computes anything, so properties can be assigned in any order and each read returns what was
 * last written.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	public class DtoRedefinition : IDtoBase
	{
		/// <summary>
		/// Single Identity fields are given no initial value, so each keeps its type's default
		/// until a setter assigns it.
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
		/// <summary>
		/// General and Specific are stored apart from every feature reference; assigning one never
		/// fills in the others.
		/// </summary>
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
		/// Each sequence field starts as an empty sequence, so a fresh instance can be enumerated
		/// without a null check. The setter keeps the reference it is given, so assigning null
		/// replaces that empty default. A deferred LINQ query assigned here is evaluated again on
		/// every enumeration.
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
		/// Boolean fields default to false until assigned.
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
		/// String fields have no initializer, so they read as null until a setter runs, even with
		/// nullable annotations enabled above.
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
		/// Alias ids are kept as plain strings rather than Identity values, and like the other
		/// sequences they default to empty.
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
		/// ShortName is held separately from DeclaredShortName, and Name separately from
		/// DeclaredName. Setting one of a pair leaves the other unchanged.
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
		/// QualifiedName is stored, not assembled from Name or the owning namespace, so it changes
		/// only when assigned directly.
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
		/// The redefining and redefined features are independent of SubsettingFeature and
		/// SubsettedFeature. Nothing keeps the two pairs in step, so whoever fills this object must
		/// set each pair itself.
		/// </summary>
		private Identity _redefiningFeature;
		public Identity RedefiningFeature
		{
			get { return _redefiningFeature; }
			set { _redefiningFeature = value; }
		}
		private Identity _redefinedFeature;
		public Identity RedefinedFeature
		{
			get { return _redefinedFeature; }
			set { _redefinedFeature = value; }
		}
	}
}
