/*
 * Presents a stored item as a lifeline. The element it represents and an optional selector value
 * are both held as relation links on the wrapped object, and each getter and setter pair uses one
 * relation.
 */
using MelteBex.DataModels.MyUml.BuiltInRelations;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.BuiltInProperties;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyLifeline : MyNamedElement, IMyLifeline
    {
        #region Overrides of MyNamedElement

        public override AllUmlTypes UmlType { get { return AllUmlTypes.Lifeline; } }

        #endregion

        public MyLifeline(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }

        public IMyNamedElement Represents
        {
            get
            {
                // Any named element can be the target, since the lookup is typed to
                // IMyNamedElement.
                return GetNullableSingleReference<IMyNamedElement>(Uml2.Interactions.InteractionsRelations.RED_REPRESENTS);
            }
            set
            {
                AddReference(Uml2.Interactions.InteractionsRelations.RED_REPRESENTS, value);
            }
        }

        /// <summary>
        /// Gets or sets the Selector
        /// </summary>
        public IMyValueSpecification Selector
        {
            get
            {
                return GetNullableSingleReference<IMyValueSpecification>(Uml2.Interactions.InteractionsRelations.RED_SELECTOR);
            }
            // Writes the RED_SELECTOR link read by the getter above. Represents uses a separate
            // relation, so the two can be set in any order.
            set { AddReference(Uml2.Interactions.InteractionsRelations.RED_SELECTOR, value); }
        }
    }
}
