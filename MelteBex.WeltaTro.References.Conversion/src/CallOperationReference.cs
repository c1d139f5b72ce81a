/*
 * Wraps a reference whose target must be an operation, and exposes that operation together with
 * the source element as its caller.
 */
using System;
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Call Operation Reference")]
internal class CallOperationReference : ReferenceBase, ICallOperationReference
{
   public CallOperationReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
      // Rejects a missing or non-operation target as soon as the base constructor resolves it. The
      // cast in Operation can therefore be relied on to succeed.
      if (!(TargetElement is DataModelsClasses.IMyOperation))
      {
         throw new ArgumentException(StringResources.GetString(6580));
      }
   }
   public DataModelsClasses.IMyOperation Operation => TargetElement as DataModelsClasses.IMyOperation;
   public DataModels.Classes.IMyNamedElement Caller => SourceElement;
}
