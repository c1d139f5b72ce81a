/*
 * Presents a stored item as an interaction, which this model treats as a behavior. It inherits all
 * behavior links and properties from the base and only reports Interaction as its UML type.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyInteraction : MyBehavior, IMyInteraction
    {
        #region Overrides of MyBehavior

        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Interaction; } }
        /// <summary>
        /// Both arguments go unchanged to the behavior base.
        /// </summary>
        public MyInteraction(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        #endregion

    }
}
