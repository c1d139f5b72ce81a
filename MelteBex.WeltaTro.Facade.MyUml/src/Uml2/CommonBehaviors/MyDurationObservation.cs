#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyDurationObservation
	/// </summary>
	internal class MyDurationObservation
		:  MyObservation
		, IMyDurationObservation
	{
		public MyDurationObservation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.DurationObservation;
		/// <summary>
		/// Stored as invariant text under "first"; a missing property reads as false.
		/// </summary>
		public bool First { get => IntermediateObject.GetPropertyValue("first", "bool", (bool)default); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("first", "bool", value.ToInvariantString()); }
		/// <summary>
		/// Stored as invariant text under "second"; a missing property reads as false.
		/// </summary>
		public bool Second { get => IntermediateObject.GetPropertyValue("second", "bool", (bool)default); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("second", "bool", value.ToInvariantString()); }
		/// <summary>
		/// Read with the single-reference lookup, unlike SecondEvent, which uses the nullable
		/// lookup and so may be absent.
		/// </summary>
		public IMyNamedElement FirstEvent { get => GetSingleReference<IMyNamedElement>("firstEvent"); set => AddReference("firstEvent", value); }
		/// <summary>
		/// Nullable lookup: an observation with only a first event reads this as null.
		/// </summary>
		public IMyNamedElement SecondEvent { get => GetNullableSingleReference<IMyNamedElement>("secondEvent"); set => AddReference("secondEvent", value); }
	}
}
