using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyEvent
	/// </summary>
	internal class MyEvent
		:  MyNamedElement
		, IMyEvent
	{
		/// <summary>
		/// Adds no state of its own; name and references come from the named element base.
		/// </summary>
		public MyEvent(IIntermediateObject cue, IWeltaTroFacade cuf) : base(cue, cuf)
		{ 
		}
	}
}
