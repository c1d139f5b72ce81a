/*
 * Wraps an intermediate object as an occurrence usage: it exposes its definitions narrowed to
 * classes, the first individual definition among them, and two values kept as properties of the
 * intermediate object. Setters replace IntermediateObject with the object returned by
 * AddOrUpdateProperty, so later reads go through that returned instance.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Linq;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyOccurrenceUsage : MyUsage, IMyOccurrenceUsage
	{
		 public MyOccurrenceUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IEnumerable<IMyClass> OccurrenceDefinition
		{
			get
			{
				// A null Definition gives an empty sequence instead of null, so
				// OccurrenceDefinition and IndividualDefinition can be enumerated without checks.
				return Definition?.OfType<IMyClass>().Order() ?? Enumerable.Empty<IMyClass>();
			}
		}

		public IMyOccurrenceDefinition IndividualDefinition
		{
			get
			{
				// Gives null when no class among the definitions is an individual occurrence
				// definition.
				return OccurrenceDefinition.OfType<IMyOccurrenceDefinition>().Where(_self => _self.IsIndividual).FirstOrDefault();
			}
		}
		public bool IsIndividual
		{
			get
			{
				return IntermediateObject.GetPropertyValue(idx(30687),idx(30666),false);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(idx(30658),idx(30705),value.ToInvariantString());
			}
		}
		public PortionKind PortionKind
		{
			get
			{
				return IntermediateObject.GetPropertyValue<PortionKind>(idx(30697),idx(30693),default(PortionKind));
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(idx(30239),idx(30255),value.ToInvariantString());
			}
		}
	}
}
