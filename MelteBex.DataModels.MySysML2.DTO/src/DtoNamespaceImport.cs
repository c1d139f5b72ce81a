using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.ModelTyping;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.Api.Data.Dtos;
using MelteBex.WeltaTro.Contracts.Api.Data.References;
using MelteBex.WeltaTro.Contracts.Api.Model;
using MelteBex.WeltaTro.Contracts.Api.Model.MetaData;
#endif

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Same storage rules as the other carriers: every property stores and returns its value
	/// unchanged, with no checks. ImportedNamespace and ImportedElement are both present, and
	/// nothing here ties one to the other.
	/// </summary>
	public class DtoNamespaceImport : IDtoBase
	{
		Identity importOwningNamespace;
		VisibilityKind visibility;
		bool isRecursive;
		bool isImportAll;
		Identity importedElement;
		/// <summary>
		/// Starts as an empty sequence, not null. It is not derived from Source or Target; each of
		/// the three is filled on its own.
		/// </summary>
		private IEnumerable<Identity> relatedElement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> target = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> source = Enumerable.Empty<Identity>();
		Identity owningRelatedElement;
		private IEnumerable<Identity> ownedRelatedElement = Enumerable.Empty<Identity>();
		bool isImplied;
		Identity owningMembership;
		Identity owningRelationship;
		Identity owningNamespace;
		string elementId;
		/// <summary>
		/// Enumerable straight after construction. A null passed to the setter is kept, so readers
		/// see null only after that assignment.
		/// </summary>
		private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
		Identity owner;
		private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
		private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
		string declaredShortName;
		string declaredName;
		string shortName;
		string name;
		string qualifiedName;
		bool isImpliedIncluded;
		bool isLibraryElement;
		Identity importedNamespace;

		/// <summary>
		/// Separate from OwningNamespace. Neither setter updates the other, so the caller keeps
		/// them aligned where that matters.
		/// </summary>
		public Identity ImportOwningNamespace {
			get { return importOwningNamespace; }
			set { importOwningNamespace = value; }
		}

		public VisibilityKind Visibility {
			get { return visibility; }
			set { visibility = value; }
		}

		/// <summary>
		/// False until assigned, like IsImportAll, IsImplied and the other flags.
		/// </summary>
		public bool IsRecursive {
			get { return isRecursive; }
			set { isRecursive = value; }
		}

		public bool IsImportAll {
			get { return isImportAll; }
			set { isImportAll = value; }
		}

		public Identity ImportedElement {
			get { return importedElement; }
			set { importedElement = value; }
		}

		public IEnumerable<Identity> RelatedElement {
			get { return relatedElement; }
			set { relatedElement = value; }
		}

		public IEnumerable<Identity> Target {
			get { return target; }
			set { target = value; }
		}

		public IEnumerable<Identity> Source {
			get { return source; }
			set { source = value; }
		}

		public Identity OwningRelatedElement {
			get { return owningRelatedElement; }
			set { owningRelatedElement = value; }
		}

		public IEnumerable<Identity> OwnedRelatedElement {
			get { return ownedRelatedElement; }
			set { ownedRelatedElement = value; }
		}

		public bool IsImplied {
			get { return isImplied; }
			set { isImplied = value; }
		}

		public Identity OwningMembership {
			get { return owningMembership; }
			set { owningMembership = value; }
		}

		public Identity OwningRelationship {
			get { return owningRelationship; }
			set { owningRelationship = value; }
		}

		public Identity OwningNamespace {
			get { return owningNamespace; }
			set { owningNamespace = value; }
		}

		public string ElementId {
			get { return elementId; }
			set { elementId = value; }
		}

		public IEnumerable<Identity> OwnedRelationship {
			get { return ownedRelationship; }
			// The reference is stored as given. A deferred query here re-runs on each enumeration
			// and follows changes to its source collection.
			set { ownedRelationship = value; }
		}

		public Identity Owner {
			get { return owner; }
			set { owner = value; }
		}

		public IEnumerable<Identity> OwnedElement {
			get { return ownedElement; }
			set { ownedElement = value; }
		}

		public IEnumerable<Identity> Documentation {
			get { return documentation; }
			set { documentation = value; }
		}

		public IEnumerable<Identity> OwnedAnnotation {
			get { return ownedAnnotation; }
			set { ownedAnnotation = value; }
		}

		public IEnumerable<Identity> TextualRepresentation {
			get { return textualRepresentation; }
			set { textualRepresentation = value; }
		}

		public IEnumerable<string> AliasIds {
			get { return aliasIds; }
			set { aliasIds = value; }
		}

		public string DeclaredShortName {
			get { return declaredShortName; }
			set { declaredShortName = value; }
		}

		public string DeclaredName {
			get { return declaredName; }
			set { declaredName = value; }
		}

		public string ShortName {
			get { return shortName; }
			set { shortName = value; }
		}

		public string Name {
			// Not taken from DeclaredName. QualifiedName does not follow changes to this value.
			get { return name; }
			set { name = value; }
		}

		public string QualifiedName {
			get { return qualifiedName; }
			set { qualifiedName = value; }
		}

		public bool IsImpliedIncluded {
			get { return isImpliedIncluded; }
			set { isImpliedIncluded = value; }
		}

		public bool IsLibraryElement {
			get { return isLibraryElement; }
			set { isLibraryElement = value; }
		}

		public Identity ImportedNamespace {
			get { return importedNamespace; }
			set { importedNamespace = value; }
		}
	}
}
