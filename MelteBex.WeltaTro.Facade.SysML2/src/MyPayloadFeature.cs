/*
 * Declares the payload feature as a feature that adds no members, so all its behaviour comes from
 * MyFeature.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPayloadFeature : MyFeature, IMyPayloadFeature
	{
		 public MyPayloadFeature(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
	}
}
