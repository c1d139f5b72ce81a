/*
 * Derives a perform action usage's performed action, naming feature and event occurrence from
 * members it inherits.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPerformActionUsage : MyActionUsage, IMyPerformActionUsage
	{
		 public MyPerformActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IMyActionUsage PerformedAction
		{
			get
			{
				return ActionDefinition as IMyActionUsage;
			}
		}
		public IMyFeature NamingFeature()
		{
			// When the performed action is this object, the usage's own naming rule applies;
			// otherwise the performed action itself is the naming feature.
			return PerformedAction == this ? ((IMyUsage)this).NamingFeature() : (IMyFeature)PerformedAction;
		}
		public IMyOccurrenceUsage EventOccurrence
		{
			get
			{
				// With no referenced feature target, the usage is its own event occurrence; a
				// target that is not an occurrence usage gives null.
				return ReferencedFeatureTarget() == null ? this : ReferencedFeatureTarget().OclIsKindOf<IMyOccurrenceUsage>() ? ReferencedFeatureTarget().OclAsType<IMyOccurrenceUsage>() : null;
			}
		}
	}
}
