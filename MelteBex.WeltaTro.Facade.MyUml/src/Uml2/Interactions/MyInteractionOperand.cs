/*
 * Presents a stored item as one operand of a combined fragment. Its nested fragments are the
 * targets of outgoing IL2_REV_NESTEDFRAGMENT links, and its optional guard is an interaction
 * constraint linked through IL2_OWNEDCONSTRAINT.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.BuiltInRelations;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyInteractionOperand : MyInteractionFragment, IMyInteractionOperand
    {
        #region Overrides of MyInteractionFragment

        public MyInteractionOperand(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override AllUmlTypes UmlType { get { return AllUmlTypes.InteractionOperand; } }
        #endregion

        public IEnumerable<MelteBex.DataModels.MyUml.Uml2.Interactions.IMyInteractionFragment> Fragments
        {
            get
            {
                // Fragments come from outgoing references, not from OwnedElements as the combined
                // fragment's operands do, so a fragment counts here only when that link exists.
                return GetOutReferences<IMyInteractionFragment>(InteractionsRelations.IL2_REV_NESTEDFRAGMENT);
            }
        }

        /// <summary>
        /// Gets or sets the Guard
        /// </summary>
        public MelteBex.DataModels.MyUml.Uml2.Interactions.IMyInteractionConstraint Guard
        {
            // The guard getter and setter use the same relation, so an operand without that link
            // has no guard.
            get { return GetNullableSingleReference<MelteBex.DataModels.MyUml.Uml2.Interactions.IMyInteractionConstraint>(InteractionsRelations.IL2_OWNEDCONSTRAINT); }
            set { AddReference(InteractionsRelations.IL2_OWNEDCONSTRAINT, value); }
        }
    }
}
