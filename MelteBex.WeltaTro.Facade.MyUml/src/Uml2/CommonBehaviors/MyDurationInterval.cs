#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
#endif
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyDurationInterval
	/// </summary>
	internal class MyDurationInterval
		:  MyInterval
		, IMyDurationInterval
	{
		
		/// <summary>
		/// Hides the inherited Min with a duration-typed view of the same "min" reference; a stored
		/// bound that is not a duration reads as null here.
		/// </summary>
		public IMyDuration Min { 
			get => base.Min as IMyDuration;  
			set => base.Min = value; 
		}
		/// <summary>
		/// Same as Min: reads the inherited "max" reference as a duration, so a non-duration bound
		/// yields null.
		/// </summary>
		public IMyDuration Max { 
			get => base.Max as IMyDuration;  
			set => base.Max = value; 
		}

		/// <summary>
		/// All state lives in the wrapped store record; this type adds only the typed bounds and
		/// its type tag.
		/// </summary>
		public MyDurationInterval(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.DurationInterval;
	}
}
