/*
 * Maps a structural feature's flags, multiplicity bounds and type onto its intermediate object:
 * booleans are kept as string properties, while the bounds and the type are optional references.
 * Lower and Upper are text views of LowerValue and UpperValue. Reading falls back to a fixed
 * default when a bound is missing or its text is empty. Writing goes through
 * AssignStringToValueSpecification, which takes the current value specification and returns the
 * one to store back as a reference.
 */
using System;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.None)]
	internal class MyStructuralFeature : MyFeature, IMyStructuralFeature
	{
		/// <inheritdoc />
		public MyStructuralFeature(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public bool IsOrdered
		{
			get { return IntermediateObject.GetPropertyValue(bte.okt(24123), bte.okt(24106), false); }
			set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(bte.okt(24086), bte.okt(24070), value.ToInvariantString()); }
		}

		/// <inheritdoc />
		public bool IsUnique
		{
			// Unlike the other flags, IsUnique falls back to true.
			get { return IntermediateObject.GetPropertyValue(bte.okt(24316), bte.okt(24303), true); }
			set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(bte.okt(24285), bte.okt(24235), value.ToInvariantString()); }
		}

		/// <inheritdoc />
		public string Lower
		{
			get
            {
                var valueString = LowerValue?.ValueString;
                // A null LowerValue and one whose ValueString is empty both give the default, so
                // an unset bound and an empty one read alike.
                return string.IsNullOrEmpty(valueString) ? bte.okt(24197) : valueString! ;
			}	
			set
            {
                // The existing LowerValue is passed in along with the new text, and the result is
                // written back with AddReference through the LowerValue setter.
                LowerValue = AssignStringToValueSpecification(LowerValue, value, bte.okt(24432));
			}
		}

		/// <inheritdoc />
		public string Upper
        {
			get
            {
                var valueString = UpperValue?.ValueString;
                return string.IsNullOrEmpty(valueString) ? bte.okt(24417) : valueString! ;
			}
			set
			{
                // The upper bound follows the same path as Lower, with its own fallback text.
                UpperValue = AssignStringToValueSpecification(UpperValue, value, bte.okt(24392));
			}
		}

		/// <inheritdoc />
		public bool IsReadOnly
		{
			get { return IntermediateObject.GetPropertyValue(bte.okt(24352), bte.okt(24322), false); }
			set { IntermediateObject = IntermediateObject.AddOrUpdateProperty(bte.okt(24568), bte.okt(24541), value.ToInvariantString()); }
		}

		/// <inheritdoc />
		public IMyValueSpecification LowerValue
		{
			get { return GetNullableSingleReference<IMyValueSpecification>(bte.okt(24531)); }
			set { AddReference(bte.okt(22649), value); }
		}

		/// <inheritdoc />
		public IMyValueSpecification UpperValue
		{
			get { return GetNullableSingleReference<IMyValueSpecification>(bte.okt(22635)); }
			set { AddReference(bte.okt(22531), value); }
		}

		/// <inheritdoc />
		public IMyNamedElement Type
		{
			// GetNullableSingleReference allows a feature that has no type.
			get { return GetNullableSingleReference<IMyNamedElement>(bte.okt(22761)); }
			set { AddReference(bte.okt(22719), value); }
		}
	}
}
