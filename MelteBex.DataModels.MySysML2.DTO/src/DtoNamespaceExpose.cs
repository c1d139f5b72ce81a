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
	/// Same storage rules as the namespace carrier: plain fields, no validation and no derived
	/// values. It carries both ImportedNamespace and ImportedElement, and nothing here keeps the
	/// two in step or requires only one of them to be set.
	/// </summary>
	public class DtoNamespaceExpose : IDtoBase
	{
		VisibilityKind visibility;
		bool isImportAll;
		Identity importedNamespace;
		Identity importOwningNamespace;
		bool isRecursive;
		Identity importedElement;
		/// <summary>
		/// Starts empty, not null. RelatedElement is not assembled from Source and Target, so all
		/// three are filled independently by the caller.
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
		/// Empty until set. A null passed to the setter is stored as is, so readers see null only
		/// after an explicit null assignment.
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

		public VisibilityKind Visibility {
			get { return visibility; }
			set { visibility = value; }
		}

		public bool IsImportAll {
			get { return isImportAll; }
			set { isImportAll = value; }
		}

		public Identity ImportedNamespace {
			get { return importedNamespace; }
			set { importedNamespace = value; }
		}

		/// <summary>
		/// Held apart from OwningNamespace. This class never copies one into the other, so an
		/// adapter that expects them to match must set both.
		/// </summary>
		public Identity ImportOwningNamespace {
			get { return importOwningNamespace; }
			set { importOwningNamespace = value; }
		}

		public bool IsRecursive {
			get { return isRecursive; }
			set { isRecursive = value; }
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

		/// <summary>
		/// Starts false, as do IsImportAll and IsRecursive, until a setter runs.
		/// </summary>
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
			// The assigned sequence is kept by reference. A lazy query is evaluated again on each
			// read, so its result can change between reads.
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

		/// <summary>
		/// Independent of DeclaredName, and QualifiedName is not computed from it either.
		/// </summary>
		public string Name {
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
	}
}
