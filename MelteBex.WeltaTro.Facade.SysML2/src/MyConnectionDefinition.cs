using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// Connection definition over a stored model object; its ends, related types and relationship
	/// views are all computed from the end features, and only flags are stored as properties.
	/// </summary>
	public class MyConnectionDefinition : MyPartDefinition, IMyConnectionDefinition
	{
		public MyConnectionDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		/// <summary>
		/// Keeps only the association ends that are usages and returns them in the default order of
		/// that type, not in end order.
		/// </summary>
		public IEnumerable<IMyUsage> ConnectionEnd => this.AssociationEnd.OfType<IMyUsage>().Order();

		/// <summary>
		/// Stored as an invariant string under "xmi.value"; an absent property reads as false.
		/// </summary>
		public Boolean IsSufficient { get { return (Boolean)this.IntermediateObject.GetPropertyValue("IsSufficient", "xmi.value", false); } set { this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsSufficient", "xmi.value", value.ToInvariantString()); } }

		/// <summary>
		/// The association ends are exactly the end features, so adding or removing an end feature
		/// changes every type derived below.
		/// </summary>
		public IEnumerable<IMyFeature> AssociationEnd => this.EndFeature;

		/// <summary>
		/// Adaption of AssociationStructure . relatedtype to bring it into conformity with its owned attribute end of a connection definition.
		/// </summary>
		public IEnumerable<IMyType> RelatedType => this.AssociationEnd.SelectMany(end => end.Type);

		/// <summary>
		/// Adaption of AssociationStructure . sourcetype to bring it into conformity with its owned attribute end.
		/// </summary>
		public IMyType SourceType => this.RelatedType.IsEmpty() ? null : this.RelatedType.First();

		/// <summary>
		/// Adaption of AssociationStructure . targettype to bring it into conformity with its owned attribute end.
		/// </summary>
		public IEnumerable<IMyType> TargetType => this.RelatedType.Size() < 2 ? Enumerable.Empty<IMyType>() : this.RelatedType.SubSequence(2, this.RelatedType.Size()).AsOrderedSet();

		/// <summary>
		/// Adaption of Relationship . relatedelement to bring it into conformity with its source and target.
		/// </summary>
		public IEnumerable<IMySysMLElement> RelatedElement => this.Source.Union(this.Target);

		/// <summary>
		/// Adaption of Relationship . target to bring it into conformity with the owned relationship of an association structure.
		/// </summary>

		public IEnumerable<IMySysMLElement> Target { get { return this.GetOutReferences<IMySysMLElement>("target"); } set { this.DeleteReference("target", null); if (value == null) return; foreach (IMySysMLElement element in value) { this.AddReference("target", element); } } }

		/// <summary>
		/// Adaption of Relationship . source to bring it into conformity with the owned relationship of an association structure.
		/// </summary>

		public IEnumerable<IMySysMLElement> Source { get { return this.GetOutReferences<IMySysMLElement>("source"); } set { this.DeleteReference("source", null); if (value == null) return; foreach (IMySysMLElement element in value) { this.AddReference("source", element); } } }

		/// <summary>
		/// Adaption of Element . owningRelatedElement to bring it into conformity with the owned relationship of an association structure.
		/// </summary>

		public IMySysMLElement OwningRelatedElement { get { return base.ParentObject as IMySysMLElement; } set { base.ParentObject = value; } }

		/// <summary>
		/// Adaption of Element . ownedRelatedElement to bring it into conformity with the owned relationship of an association structure.
		/// </summary>

		public IEnumerable<IMySysMLElement> OwnedRelatedElement { get { return this.ChildObjects.OfType<IMySysMLElement>(); } set { throw new NotSupportedException(); } }

		/// <summary>
		/// Same storage rule as IsSufficient: invariant string, false when the property is absent.
		/// </summary>
		public Boolean IsImplied { get { return (Boolean)this.IntermediateObject.GetPropertyValue("IsImplied", "xmi.value", false); } set { this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsImplied", "xmi.value", value.ToInvariantString()); } }
	}
}
