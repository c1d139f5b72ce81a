using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.AlraNex;
using MelteBex.AlraNex.Adapter;
#endif
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.Adapter;
using MelteBex.WeltaTro.Contracts.Converters;
#endif
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.ChangesetTracking;
using MelteBex.WeltaTro.Contracts.DataAccess;
using MelteBex.WeltaTro.Facade.Contract.Services;
using MelteBex.WeltaTro.Contracts.Facade;
using MetaData = MelteBex.DataModels.WeltaTro.MetaData.Proxies;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespaces exist nowhere
using OrSpecialInitialize = MelteBex.ModelTyping.Operations.Or;
using SpecialInitializeThisOperation = MelteBex.ModelTyping.Operations.This;
#endif
using MelteBex.DataModels.WeltaTro.ModelTyping;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.SysML;
#endif
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	/// <summary>
	/// Flow usage wrapper; sources, targets, payload and featuring type are derived from the
	/// ordered connector ends and the stored references.
	/// </summary>
	public class MyFlowUsage :MyActionUsage,
	 
	IMyFlowUsage
	
	
   
	 
	{
		public MyFlowUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		public System.Collections.Generic.IEnumerable<IMyInteraction> FlowDefinition{
			get{ return  Enumerable.OfType<IMyInteraction>(this.ActionDefinition).Order<IMyInteraction>(); }
		}

		public IMyFeature TargetInputFeature{
			// Takes the first owned feature of the second connector end (one-based At); returns
			// null when there are fewer than two ends or that end owns no features.
			get{ return  this.ConnectorEnd.Size() >= 2 && OclExtensions.At(this.ConnectorEnd, 2).OwnedFeature.IsEmpty() == false ? OclExtensions.At(this.ConnectorEnd, 2).OwnedFeature.First() : null; }
		}

		public System.Collections.Generic.IEnumerable<IMyFlowEnd> FlowEnd{
			get{ return  this.ConnectorEnd.SelectByKind<IMyFlowEnd>(); }
		}

		public System.Collections.Generic.IEnumerable<IMyInteraction> Interaction{
			get{ return  Enumerable.OfType<IMyInteraction>(this.Association).Order<IMyInteraction>(); }
		}

		public System.Collections.Generic.IEnumerable<IMyClassifier> PayloadType{
			get{ return  this.PayloadFeature == null ? Enumerable.Empty<IMyClassifier>() : Enumerable.OfType<IMyClassifier>(this.PayloadFeature.Type); }
		}

		public IMyPayloadFeature PayloadFeature{
			get{ return  this.OwnedFeature.SelectByKind<IMyPayloadFeature>().FirstOrDefault(); }
		}

		public IMyFeature SourceOutputFeature{
			// Despite the name, this is the first owned feature of any connector end, so it can
			// come from a later end when the first end owns none.
			get{ return  this.ConnectorEnd.SelectMany(end => end.OwnedFeature).FirstOrDefault(); }
		}



		public System.Collections.Generic.IEnumerable<IMyBehavior> Behavior{
			get{ return  OclExtensions.SelectByKind<IMyBehavior>(this.Type); }
		}

		public System.Collections.Generic.IEnumerable<IMyFeature> Parameter{
			get{ return  this.DirectedFeature.Order<IMyFeature>(); }
		}



		// Commonly overwritten methods from IMyConnector
		public System.Collections.Generic.IEnumerable<IMyFeature> RelatedFeature{
			// Ends without a reference subsetting are skipped, so positions here can differ from
			// positions in ConnectorEnd.
			get{ return  this.ConnectorEnd.Select(end => end.OwnedReferenceSubsetting).Where(subsetting => subsetting != null).Select(subsetting => subsetting.SubsettedFeature); }
		}

		public System.Collections.Generic.IEnumerable<IMyFeature> TargetFeature{
			// Targets are related features from position 2 onwards, without duplicates; with fewer
			// than two this is empty.
			get{ return  this.RelatedFeature.Size()<2 ? Enumerable.Empty<IMyFeature>() : OclExtensions.AsOrderedSet(this.RelatedFeature.SubSequence(2, this.RelatedFeature.Size())); }
		}

		public IMyType DefaultFeaturingType{
			get{
				// Keeps only the featuring types that feature every related feature; with no
				// related features, All is true but the list is still empty.
				var result = this.RelatedFeature.SelectMany(feature => feature.FeaturingType).Where(type => this.RelatedFeature.All(feature => feature.IsFeaturedWithin(type))).ToList();
				// Drops any type that is a supertype of another candidate, so the most specific
				// types remain; if several remain, the first wins.
				List<IMyType> candidates = result.Where(type => !result.Exists(other => other != type && other.Supertypes(false).Contains(type))).ToList();
				return candidates.IsEmpty() ? null : candidates.First();
			}
		}



		// Commonly overwritten methods from IMyStep
		public System.Collections.Generic.IEnumerable<IMySysMLElement> RelatedElement{
			get{ return  this.Source.Union(this.Target); }
		}


		public System.Collections.Generic.IEnumerable<IMySysMLElement> Target{
			get{ return  base.GetOutReferences<IMySysMLElement>(nfd.ldx(31266)); }
			// Existing references are always deleted first, so assigning null clears the targets
			// rather than leaving them unchanged.
			set{
				base.DeleteReference(nfd.ldx(31296), null);
				if(value == null)
				{
					return;
				}
				foreach(var item in value)
				{
					base.AddReference(nfd.ldx(31296), item);
				}
			}
		}


		public System.Collections.Generic.IEnumerable<IMySysMLElement> Source{
			get{ return  base.GetOutReferences<IMySysMLElement>(nfd.ldx(31367)); }
			set{
				// Same replace-all rule as Target: null clears every source reference.
				base.DeleteReference(nfd.ldx(31450), null);
				if(value == null)
				{
					return;
				}
				foreach(var item in value)
				{
					base.AddReference(nfd.ldx(31450), item);
				}
			}
		}



		// Commonly overwritten methods from IMyRelationship
		public IMySysMLElement OwningRelatedElement{
			get{ return  this.ParentObject as IMySysMLElement; }
			set{ this.ParentObject= value; }
		}


		public System.Collections.Generic.IEnumerable<IMySysMLElement> OwnedRelatedElement{
			get{ return  Enumerable.OfType<IMySysMLElement>(this.ChildObjects); }
			set{ throw new NotSupportedException(); }
		}


		public bool IsImplied{
			get{ return  this.IntermediateObject.GetPropertyValue(nfd.ldx(31431), nfd.ldx(31473), false); }
			// The updated object must be stored back, as in the flow definition setter.
			set{ this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty(nfd.ldx(30985), nfd.ldx(31013), value.ToInvariantString()); }
		}



		// Commonly overwritten methods from IMyFlow
		public System.Collections.Generic.IEnumerable<IMyAssociation> Association{
			get{ return  Enumerable.OfType<IMyAssociation>(this.Type).Order<IMyAssociation>(); }
		}



		// Commonly overwritten methods from IMyUsage
		public System.Collections.Generic.IEnumerable<IMyFeature> ConnectorEnd{
			// End features are sorted so that index-based rules such as source first and targets
			// from 2 stay stable.
			get{ return  this.EndFeature.Order<IMyFeature>(); }
		}

		public IMyFeature SourceFeature{
			get{ return  this.RelatedFeature.IsEmpty() ? null : this.RelatedFeature.First(); }
		}


		
	}
}
