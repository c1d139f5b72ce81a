/*
 * A reference with no specialized view. It offers only what the shared base resolves: the source
 * and target elements and their grouping elements.
 */
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Generic Reference")]
internal class GenericReference : ReferenceBase
{
   public GenericReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
}
