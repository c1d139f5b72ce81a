/*
 * Narrows a part usage's item definitions to the ones that are part definitions.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Linq;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPartUsage : MyItemUsage, IMyPartUsage
	{
		 public MyPartUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IEnumerable<IMyPartDefinition> PartDefinition
		{
			get
			{
				// Filters by type only, so item definitions of other kinds are dropped and the
				// order of ItemDefinition is kept.
				return ItemDefinition.OfType<IMyPartDefinition>();
			}
		}
	}
}
