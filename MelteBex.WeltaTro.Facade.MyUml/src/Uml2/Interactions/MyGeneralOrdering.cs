using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Exceptions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
	/// <summary>
	/// Orders two occurrences. Before and After are in-memory only, so a new facade over the same
	/// item starts with both null.
	/// </summary>
	internal class MyGeneralOrdering : MyNamedElement, IMyGeneralOrdering
	{
		#region Overrides of MyNamedElement

		public MyGeneralOrdering(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
		/// <summary>
		/// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
		/// </summary>
		public override AllUmlTypes UmlType { get { return AllUmlTypes.GeneralOrdering; } }
		#endregion

		/// <summary>
		/// Gets or sets the After
		/// </summary>
		public MelteBex.DataModels.MyUml.Uml2.Interactions.IMyOccurrenceSpecification After { get; set; }
		/// <summary>
		/// Gets or sets the Before
		/// </summary>
		public MelteBex.DataModels.MyUml.Uml2.Interactions.IMyOccurrenceSpecification Before { get; set; }
	}
}
