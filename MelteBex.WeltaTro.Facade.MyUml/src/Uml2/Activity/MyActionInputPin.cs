/*
 * Exposes an action input pin's FromAction as a typed view of its Owner, so reading or writing
 * FromAction reads or replaces the owning element through the base class.
 */
using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.ActionInputPin)]
	internal class MyActionInputPin : MyInputPin, IMyActionInputPin
	{
		/// <inheritdoc />
		public MyActionInputPin(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public override AllUmlTypes UmlType => AllUmlTypes.ActionInputPin;

		/// <inheritdoc />
		public IMyAction FromAction
        {
            // Yields null when the owner is absent or is not an IMyAction, rather than throwing.
            get => Owner as IMyAction;
			set
            {
                // Null is rejected, so FromAction can never clear the owner.
                if (value is null) throw new ArgumentNullException();
                Owner = value;
            }
        }
	}
}
