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
	/// Flow definition wrapper over a stored model object; its ends, related types, source and
	/// target are all derived from the end features.
	/// </summary>
	public class MyFlowDefinition :MyActionDefinition,
	 
	IMyFlowDefinition
	
	
   
	 
	{
		public MyFlowDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}
		
		public System.Collections.Generic.IEnumerable<IMyUsage> FlowEnd{
			get{ return  Enumerable.OfType<IMyUsage>(AssociationEnd); }
		}

		public System.Collections.Generic.IEnumerable<IMyType> RelatedType{
			get{ return  AssociationEnd.SelectMany(end => end.Type); }
		}

		public IMyType SourceType{
			get{ return  RelatedType.IsEmpty() ? null : RelatedType.First(); }
		}



		// Commonly overwritten methods from IMyAssociation
		public System.Collections.Generic.IEnumerable<IMyFeature> AssociationEnd{
			get{ return  this.EndFeature; }
		}



		// Commonly overwritten methods from IMyRelationship
		public IMySysMLElement OwningRelatedElement{
			get{ return  this.ParentObject as IMySysMLElement; }
			set{ this.ParentObject= value; }
		}


		public System.Collections.Generic.IEnumerable<IMySysMLElement> OwnedRelatedElement{
			get{ return  Enumerable.OfType<IMySysMLElement>(this.ChildObjects); }
			// Owned related elements come from the child objects and cannot be assigned directly.
			set{ throw new NotSupportedException(); }
		}


		public bool IsImplied{
			get{ return  this.IntermediateObject.GetPropertyValue(nfd.ldx(31649), nfd.ldx(31699), false); }
			// The setter replaces IntermediateObject with the returned object, so the update does
			// not take effect unless that reassignment is kept.
			set{ this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty(nfd.ldx(31691), nfd.ldx(31243), value.ToInvariantString()); }
		}





		// Commonly overwritten methods from IMyInteraction
		public System.Collections.Generic.IEnumerable<IMySysMLElement> RelatedElement{
			// Union drops an element that is both source and target, so it appears only once.
			get{ return  Source.Union(Target); }
		}


		public System.Collections.Generic.IEnumerable<IMySysMLElement> Target{
			// Source takes the first related type and Target starts at position 2 (OCL-style,
			// one-based), so with types A, B, C Source is A and Target is B, C. With fewer than
			// two types Target returns the whole list, unlike TargetType.
			get{ return  RelatedType.Size()<2 ? RelatedType : RelatedType.SubSequence(2, RelatedType.Size()); }
		}


		public System.Collections.Generic.IEnumerable<IMySysMLElement> Source{
			get{ return  RelatedType.Take(1); }
		}

		public IEnumerable<IMyType> TargetType{
			// With fewer than two related types this yields nothing rather than the source; with
			// A, B, C it yields B, C with duplicates removed.
			get{ return  RelatedType.Size() < 2 ? Enumerable.Empty<IMyType>() : RelatedType.SubSequence(2, RelatedType.Size()).AsOrderedSet(); }
		}


		
	}
}
