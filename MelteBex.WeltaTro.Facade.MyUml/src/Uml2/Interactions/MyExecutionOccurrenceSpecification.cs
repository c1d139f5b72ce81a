using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Occurrence that marks an execution's start or finish. Execution is a plain in-memory
    /// property, so it is neither read from nor written to the stored item.
    /// </summary>
    internal class MyExecutionOccurrenceSpecification : MyOccurrenceSpecification, IMyExecutionOccurrenceSpecification
    {
        /// <summary>
        /// Gets or sets the Execution
        /// </summary>
        public MelteBex.DataModels.MyUml.Uml2.Interactions.IMyExecutionSpecification Execution { get; set; }
        #region Overrides of MyInteractionFragment

        public MyExecutionOccurrenceSpecification(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.ExecutionOccurrenceSpecification; } }
        #endregion
    }
}
