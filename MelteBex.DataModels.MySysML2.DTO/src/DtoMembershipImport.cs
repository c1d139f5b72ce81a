/*
 * Holds a membership import's data as plain settable properties: references to related elements as
 * Identity values, flags, visibility and name strings. No property has logic or checks. Each
 * collection property starts as an empty sequence. Single-value Identity and string properties
 * have no initializer, so they keep their type's default until assigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MelteBex.DataModels.MySysML2.DTO
{
	public class DtoMembershipImport : IDtoBase
	{
		public Identity ImportOwningNamespace
		{
			get;
			set;
		}

		public VisibilityKind Visibility
		{
			get;
			set;
		}

		public bool IsRecursive
		{
			get;
			set;
		}

		public bool IsImportAll
		{
			get;
			set;
		}

		public Identity ImportedElement
		{
			get;
			set;
		}

		/// <summary>
		/// Starting with Enumerable.Empty means a new instance can be enumerated at once and yields
		/// nothing. Assigning null replaces that default, and enumeration then throws.
		/// </summary>
		public IEnumerable<Identity> RelatedElement
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public IEnumerable<Identity> Target
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public IEnumerable<Identity> Source
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public Identity OwningRelatedElement
		{
			get;
			set;
		}

		public IEnumerable<Identity> OwnedRelatedElement
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public bool IsImplied
		{
			get;
			set;
		}

		public Identity OwningMembership
		{
			get;
			set;
		}

		public Identity OwningRelationship
		{
			get;
			set;
		}

		public Identity OwningNamespace
		{
			get;
			set;
		}

		/// <summary>
		/// No initializer, so this stays null until set. Nothing here checks that it is present or
		/// unique.
		/// </summary>
		public string ElementId
		{
			get;
			set;
		}

		public IEnumerable<Identity> OwnedRelationship
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public Identity Owner
		{
			get;
			set;
		}

		public IEnumerable<Identity> OwnedElement
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public IEnumerable<Identity> Documentation
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public IEnumerable<Identity> OwnedAnnotation
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		public IEnumerable<Identity> TextualRepresentation
		{
			get;
			set;
		} = Enumerable.Empty<Identity>();


		/// <summary>
		/// Unlike the other collections, this one holds raw strings rather than Identity values.
		/// </summary>
		public IEnumerable<string> AliasIds
		{
			get;
			set;
		} = Enumerable.Empty<string>();


		public string DeclaredShortName
		{
			get;
			set;
		}

		public string DeclaredName
		{
			get;
			set;
		}

		public string ShortName
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string QualifiedName
		{
			get;
			set;
		}

		public bool IsImpliedIncluded
		{
			get;
			set;
		}

		public bool IsLibraryElement
		{
			get;
			set;
		}

		public Identity ImportedMembership
		{
			get;
			set;
		}
	}
}
