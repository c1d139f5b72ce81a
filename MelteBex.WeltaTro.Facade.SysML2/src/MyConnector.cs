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
	/// Connector whose related, source and target features come from the reference subsettings of
	/// its end features.
	/// </summary>
	public class MyConnector : MyFeature, IMyConnector
	{
		public MyConnector(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
		}

		/// <summary>
		/// Only types that are associations count; others are dropped without error.
		/// </summary>
		public IEnumerable<IMyAssociation> Association => this.Type.OfType<IMyAssociation>().Order();

		public IEnumerable<IMyFeature> ConnectorEnd => this.EndFeature.Order();

		/// <summary>
		/// Ends without an owned reference subsetting are skipped, so there can be fewer related
		/// features than ends.
		/// </summary>
		public IEnumerable<IMyFeature> RelatedFeature => this.ConnectorEnd.Select(end => end.OwnedReferenceSubsetting).Where(subsetting => subsetting != null)
			.Select(subsetting => subsetting.ReferencedFeature);

		/// <summary>
		/// Every related feature after the first, e.g. related features [a,b,c] give targets [b,c];
		/// with fewer than two, the list is empty.
		/// </summary>
		public IEnumerable<IMyFeature> TargetFeature => this.RelatedFeature.Count() >= 2 ? this.RelatedFeature.SubSequence(2, this.RelatedFeature.Count()).AsOrderedSet() : new List<IMyFeature>();

		public IMyType DefaultFeaturingType
		{
			get
			{
				// Candidates are featuring types of any related feature within which every related
				// feature is featured; a type can appear more than once.
				List<IMyType> featuringTypes = this.RelatedFeature.SelectMany(feature => feature.FeaturingType).Where(type => this.RelatedFeature.All(relatedFeature => relatedFeature.IsFeaturedWithin(type))).ToList();
				// Drops each candidate that is a supertype of another candidate, leaving only the
				// most specific ones; equal duplicates do not eliminate each other.
				List<IMyType> mostSpecific = featuringTypes.Where(type => !featuringTypes.Exists(other => other != type && other.Supertypes(false).Contains(type))).ToList();
				// With several most-specific candidates, the first found wins; with none, the
				// result is null.
				return mostSpecific.IsEmpty() ? null : mostSpecific.First();
			}
		}

		/// <summary>
		/// First related feature, or null when no end has a reference subsetting.
		/// </summary>
		public IMyFeature SourceFeature => this.RelatedFeature.IsEmpty() ? null : this.RelatedFeature.First();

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
		/// Absent property reads as false; written as an invariant string.
		/// </summary>
		public Boolean IsImplied { get { return (Boolean)this.IntermediateObject.GetPropertyValue("IsImplied", "xmi.value", false); } set { this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsImplied", "xmi.value", value.ToInvariantString()); } }
	}
}
