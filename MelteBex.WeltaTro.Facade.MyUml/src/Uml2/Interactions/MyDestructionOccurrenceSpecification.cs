/*
 * Presents a stored item as a destruction occurrence. It reuses everything from the message
 * occurrence specification base and only reports DestructionOccurrenceSpecification as its UML
 * type.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyDestructionOccurrenceSpecification : MyMessageOccurrenceSpecification, IMyDestructionOccurrenceSpecification
    {
        #region Overrides of MyInteractionFragment

        /// <summary>
        /// The stored object and model go unchanged to the message occurrence base, and no extra
        /// state is set up here.
        /// </summary>
        public MyDestructionOccurrenceSpecification(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.DestructionOccurrenceSpecification; } }
        #endregion
    }
}
