/*
 * Presents a stored item as a combined fragment. Its operator kind is kept as a classification
 * property on the wrapped object, and its operands are whichever owned elements are interaction
 * operands. Construction passes the stored object and the model straight to the base fragment.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.BuiltInProperties;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyCombinedFragment : MyInteractionFragment, IMyCombinedFragment
    {
        #region Overrides of MyInteractionFragment

        public MyCombinedFragment(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.CombinedFragment; } }
        #endregion
        public InteractionOperatorKind InteractionOperator
        {
            get
            {
                // InteractionOperatorKind.Alt is passed as the default, so an item with no stored
                // operator kind reads as Alt.
                return IntermediateObject.GetPropertyValue(ClassificationPropertyNames.PropInteractionOperator, ClassificationPropertyNames.PropNameFacadeClassification, InteractionOperatorKind.Alt);
            }
            set
            {
                // The enum is written as invariant text, and the returned object replaces
                // IntermediateObject so later reads go through the updated instance.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty(ClassificationPropertyNames.PropInteractionOperator, ClassificationPropertyNames.PropFacadeClassification, value.ToInvariantString());
            }
        }

        public IEnumerable<IMyInteractionOperand> Operands { get { return OwnedElements.OfType<IMyInteractionOperand>(); } }
    }
}
