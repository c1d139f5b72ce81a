/*
 * Gives a named element an optional type, held as a single reference on the intermediate object.
 */
using System;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.None)]
	internal class MyTypedElement : MyNamedElement, IMyTypedElement
	{
		/// <inheritdoc />
		public MyTypedElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public IMyNamedElement Type
		{
			// The nullable lookup lets an untyped element read as null; assigning stores the
			// reference through AddReference.
			get { return GetNullableSingleReference<IMyNamedElement>(bte.okt(22888)); }
			set { AddReference(bte.okt(22886), value); }
		}
	}
}
