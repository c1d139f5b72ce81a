/*
 * Narrows a port usage's definitions to the ones that are port definitions.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Linq;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPortUsage : MyOccurrenceUsage, IMyPortUsage
	{
		 public MyPortUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IEnumerable<IMyPortDefinition> PortDefinition
		{
			get
			{
				// Unlike OccurrenceDefinition in the base class, no ordering is applied; a null
				// Definition becomes an empty sequence.
				return Definition?.OfType<IMyPortDefinition>() ?? Enumerable.Empty<IMyPortDefinition>();
			}
		}
	}
}
