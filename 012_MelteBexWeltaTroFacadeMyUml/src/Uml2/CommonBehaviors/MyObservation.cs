using MelteBex.DataModels.MyUml.UmlConstants;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyObservation
	/// </summary>
	internal class MyObservation
		:  MyNamedElement
		, IMyObservation
	{
		/// <summary>
		/// Base for observations; adds no state beyond the named element it wraps.
		/// </summary>
		public MyObservation(IIntermediateObject cue, IWeltaTroFacade cuf) : base(cue, cuf)
		{ 
		}
	}
}
