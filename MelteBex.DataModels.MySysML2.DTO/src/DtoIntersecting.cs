using System;
using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.ModelTyping;
#endif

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
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.RelatedElement, SysMLv2.RelatedElement)]
#endif
		public IEnumerable<Identity> RelatedElement { get { return _RelatedElement;} set {_RelatedElement = value;} }
		
		IEnumerable<Identity> _Target = Enumerable.Empty<Identity>();
		/// <summary>
		/// Target and Source are tagged with the general Element type, unlike RelatedElement,
		/// though all three hold Identity values.
		/// </summary>
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.Target, SysMLv2.Element)]
#endif
		public IEnumerable<Identity> Target { get { return _Target;} set {_Target = value;} }
		
		IEnumerable<Identity> _Source = Enumerable.Empty<Identity>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.Source, SysMLv2.Element)]
#endif
		public IEnumerable<Identity> Source { get { return _Source;} set {_Source = value;} }
		
		/// <summary>
		/// Single-valued references have no initializer and keep the Identity default until
		/// assigned.
		/// </summary>
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwningRelatedElement, SysMLv2.RelatedElement)]
#endif
		public Identity OwningRelatedElement { get; set; }
		
		IEnumerable<Identity> _OwnedRelatedElement = Enumerable.Empty<Identity>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwnedRelatedElement, SysMLv2.RelatedElement)]
#endif
		public IEnumerable<Identity> OwnedRelatedElement { get { return _OwnedRelatedElement;} set {_OwnedRelatedElement = value;} }
		
		/// <summary>
		/// Flags are false until set.
		/// </summary>
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.IsImplied, SysMLv2.Boolean)]
#endif
		public bool IsImplied { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwningMembership, SysMLv2.Membership)]
#endif
		public Identity OwningMembership { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwningRelationship, SysMLv2.Relationship)]
#endif
		public Identity OwningRelationship { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwningNamespace, SysMLv2.Namespace)]
#endif
		public Identity OwningNamespace { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.ElementId, SysMLv2.ElementId)]
#endif
		public string ElementId { get; set; }
		
		IEnumerable<Identity> _OwnedRelationship = Enumerable.Empty<Identity>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwnedRelationship, SysMLv2.Relationship)]
#endif
		public IEnumerable<Identity> OwnedRelationship { get { return _OwnedRelationship;} set {_OwnedRelationship = value;} }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.Owner, SysMLv2.Element)]
#endif
		public Identity Owner { get; set; }
		
		IEnumerable<Identity> _OwnedElement = Enumerable.Empty<Identity>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwnedElement, SysMLv2.Element)]
#endif
		public IEnumerable<Identity> OwnedElement { get { return _OwnedElement;} set {_OwnedElement = value;} }
		
		IEnumerable<Identity> _Documentation = Enumerable.Empty<Identity>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.Documentation, SysMLv2.Documentation)]
#endif
		public IEnumerable<Identity> Documentation { get { return _Documentation;} set {_Documentation = value;} }
		
		IEnumerable<Identity> _OwnedAnnotation = Enumerable.Empty<Identity>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.OwnedAnnotation, SysMLv2.Annotation)]
#endif
		public IEnumerable<Identity> OwnedAnnotation { get { return _OwnedAnnotation;} set {_OwnedAnnotation = value;} }
		
		IEnumerable<Identity> _TextualRepresentation = Enumerable.Empty<Identity>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.TextualRepresentation, SysMLv2.TextualRepresentation)]
#endif
		public IEnumerable<Identity> TextualRepresentation { get { return _TextualRepresentation;} set {_TextualRepresentation = value;} }
		
		/// <summary>
		/// AliasIds holds plain strings, not Identity references.
		/// </summary>
		IEnumerable<string> _AliasIds = Enumerable.Empty<string>();
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.AliasIds, SysMLv2.String)]
#endif
		public IEnumerable<string> AliasIds { get { return _AliasIds;} set {_AliasIds = value;} }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.DeclaredShortName, SysMLv2.String)]
#endif
		public string DeclaredShortName { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.DeclaredName, SysMLv2.String)]
#endif
		public string DeclaredName { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.ShortName, SysMLv2.String)]
#endif
		public string ShortName { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.Name, SysMLv2.String)]
#endif
		public string Name { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.QualifiedName, SysMLv2.String)]
#endif
		public string QualifiedName { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.IsImpliedIncluded, SysMLv2.Boolean)]
#endif
		public bool IsImpliedIncluded { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.IsLibraryElement, SysMLv2.Boolean)]
#endif
		public bool IsLibraryElement { get; set; }
		
		/// <summary>
		/// These are the two ends of the intersection: the type being intersected and the type that
		/// intersects it. Both are tagged as Type.
		/// </summary>
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.TypeIntersected, SysMLv2.Type)]
#endif
		public Identity TypeIntersected { get; set; }
		
#if OTHER_VERSION // WeltaTroPropertyAttribute and SysMLv2.Properties exist nowhere
		[WeltaTroProperty((int)SysMLv2.Properties.IntersectingType, SysMLv2.Type)]
#endif
		public Identity IntersectingType { get; set; }
		
	}
}
