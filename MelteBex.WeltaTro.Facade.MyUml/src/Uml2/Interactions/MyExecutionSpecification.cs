using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Fragment spanning two occurrences. Start and Finish live only on this facade instance, are
    /// not persisted, and begin as null.
    /// </summary>
    internal class MyExecutionSpecification : MyInteractionFragment, IMyExecutionSpecification
    {
        /// <summary>
        /// Gets or sets the Finish
        /// </summary>
        public MelteBex.DataModels.MyUml.Uml2.Interactions.IMyOccurrenceSpecification Finish { get; set; }

        /// <summary>
        /// Gets or sets the Start
        /// </summary>
        public MelteBex.DataModels.MyUml.Uml2.Interactions.IMyOccurrenceSpecification Start { get; set; }
        #region Overrides of MyInteractionFragment

        public MyExecutionSpecification(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.ExecutionSpecification; } }
        #endregion
    }
}
