using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using System;
using System.Linq;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    #region Method IMyStateInvariant

    internal class MyStateInvariant : MyInteractionFragment, IMyStateInvariant
    {
        #region Constructors


        public MyStateInvariant(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #endregion

        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.StateInvariant;
        #endregion

        #region IMyStateInvariant Members
        /// <summary>
        /// The getter reads "lESLifeline" and the setter writes "lOwnedInvariant", so the two use
        /// different keys.
        /// </summary>
        public IMyLifeline Covered
        {
            get => GetSingleReference<IMyLifeline>("lESLifeline");
            set => AddReference("lOwnedInvariant", value);
        }

        /// <summary>
        /// The invariant is the first owned constraint found, and ownership alone determines it.
        /// </summary>
        public IMyConstraint Invariant
        {
            get => OwnedElementsUnordered.OfType<IMyConstraint>().FirstOrDefault();
            set
            {
                if (value == null)
                {
                    // Null is rejected, so an invariant can be replaced but not cleared through
                    // this property.
                    throw new ArgumentNullException();
                }

                // Delete the old invariant
                IMyConstraint old = Invariant;
                var oldID = old?.Identifier;
                if (oldID != null)
                {
                    // Assigning the current constraint again does not delete it.
                    if (value?.Identifier != oldID)
                    {
                        // The old constraint is deleted from the model, not just detached.
                        OwningFacade.DeleteModelObjects(oldID);
                    }
                }

                if (value != null)
                {
                    // Taking ownership makes the new constraint visible to the getter.
                    value.Owner = this;
                }
            }
        }
        #endregion
    }
    #endregion
}
