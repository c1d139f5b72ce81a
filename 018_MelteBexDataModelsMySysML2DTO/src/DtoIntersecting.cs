using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Data holder for one intersecting relationship. Each public property carries a
	/// WeltaTroProperty tag that pairs its property id, cast to int, with the model type of its
	/// value.
	/// </summary>
	public class DtoIntersecting : IDtoBase
	{
		/// <summary>
		/// Collections start as empty sequences, so a new object reads as having no links rather
		/// than null. The setter keeps whatever it is given, including null, and an assigned lazy
		/// query runs again on every read.
		/// </summary>
		IEnumerable<Identity> _RelatedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> RelatedElement { get { return _RelatedElement;} set {_RelatedElement = value;} }
		
		IEnumerable<Identity> _Target = Enumerable.Empty<Identity>();
		/// <summary>
		/// Target and Source are tagged with the general Element type, unlike RelatedElement,
		/// though all three hold Identity values.
		/// </summary>
		public IEnumerable<Identity> Target { get { return _Target;} set {_Target = value;} }
		
		IEnumerable<Identity> _Source = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Source { get { return _Source;} set {_Source = value;} }
		
		/// <summary>
		/// Single-valued references have no initializer and keep the Identity default until
		/// assigned.
		/// </summary>
		public Identity OwningRelatedElement { get; set; }
		
		IEnumerable<Identity> _OwnedRelatedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRelatedElement { get { return _OwnedRelatedElement;} set {_OwnedRelatedElement = value;} }
		
		/// <summary>
		/// Flags are false until set.
		/// </summary>
		public bool IsImplied { get; set; }
		
		public Identity OwningMembership { get; set; }
		
		public Identity OwningRelationship { get; set; }
		
		public Identity OwningNamespace { get; set; }
		
		public string ElementId { get; set; }
		
		IEnumerable<Identity> _OwnedRelationship = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRelationship { get { return _OwnedRelationship;} set {_OwnedRelationship = value;} }
		
		public Identity Owner { get; set; }
		
		IEnumerable<Identity> _OwnedElement = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedElement { get { return _OwnedElement;} set {_OwnedElement = value;} }
		
		IEnumerable<Identity> _Documentation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation { get { return _Documentation;} set {_Documentation = value;} }
		
		IEnumerable<Identity> _OwnedAnnotation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation { get { return _OwnedAnnotation;} set {_OwnedAnnotation = value;} }
		
		IEnumerable<Identity> _TextualRepresentation = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation { get { return _TextualRepresentation;} set {_TextualRepresentation = value;} }
		
		/// <summary>
		/// AliasIds holds plain strings, not Identity references.
		/// </summary>
		IEnumerable<string> _AliasIds = Enumerable.Empty<string>();
		public IEnumerable<string> AliasIds { get { return _AliasIds;} set {_AliasIds = value;} }
		
		public string DeclaredShortName { get; set; }
		
		public string DeclaredName { get; set; }
		
		public string ShortName { get; set; }
		
		public string Name { get; set; }
		
		public string QualifiedName { get; set; }
		
		public bool IsImpliedIncluded { get; set; }
		
		public bool IsLibraryElement { get; set; }
		
		/// <summary>
		/// These are the two ends of the intersection: the type being intersected and the type that
		/// intersects it. Both are tagged as Type.
		/// </summary>
		public Identity TypeIntersected { get; set; }
		
		public Identity IntersectingType { get; set; }
		
	}
}
