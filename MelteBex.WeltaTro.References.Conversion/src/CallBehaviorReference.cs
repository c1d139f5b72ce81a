/*
 * Wraps a reference whose target must be a behavior, and exposes that behavior together with the
 * source element as its caller.
 */
using System;
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsCommonBehaviors = MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Call Behavior Reference")]
internal class CallBehaviorReference : ReferenceBase, ICallBehaviorReference
{
   public CallBehaviorReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
      // The base constructor has already resolved TargetElement, so this check sees it. A null
      // target also fails the is test and throws, so Behavior is never null on a constructed
      // instance.
      if (!(TargetElement is DataModelsCommonBehaviors.IMyBehavior))
      {
         throw new ArgumentException(StringResources.GetString(6513));
      }
   }
   public DataModelsCommonBehaviors.IMyBehavior Behavior => TargetElement as DataModelsCommonBehaviors.IMyBehavior;
   public DataModels.Classes.IMyNamedElement Caller => SourceElement;
}
