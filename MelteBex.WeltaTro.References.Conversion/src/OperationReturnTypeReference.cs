/*
 * Reads the source element as an operation and the target as that operation's return type.
 */
using System;
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Operation Return Type Reference")]
internal class OperationReturnTypeReference : ReferenceBase, IOperationReturnTypeReference
{
   public OperationReturnTypeReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   /// <summary>
   /// Null when the source is missing or is not an operation. ReturnType applies no cast, so any
   /// named element is accepted as the return type.
   /// </summary>
   public DataModelsClasses.IMyOperation Operation => SourceElement as DataModelsClasses.IMyOperation;
   public DataModelsClasses.IMyNamedElement ReturnType => TargetElement;
}
