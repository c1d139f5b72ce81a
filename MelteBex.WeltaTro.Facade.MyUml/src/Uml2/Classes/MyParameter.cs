/*
 * Represents a UML operation parameter. To the multiplicity element it adds a direction, an
 * effect, exception and stream flags, a referenced type and a default value. Default is a string
 * view over DefaultValue, built like Lower and Upper on the base class. The enum and bool
 * properties are stored as invariant strings on the intermediate object and read back with a
 * fallback value when unset.
 */
using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyParameter : MyMultiplicityElement, IMyParameter
    {
        public MyParameter(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public override AllUmlTypes UmlType => AllUmlTypes.Parameter;

        #region Properties

        #region Default

        public string Default
        {
            // Unlike Lower and Upper, this returns null rather than the empty string when no
            // DefaultValue is referenced.
            get => DefaultValue?.ValueString;
            set => DefaultValue = AssignStringToValueSpecification(DefaultValue, value, nameof(Default));
        }

        #endregion

        #region Direction

        public ParameterDirectionKinds Direction
        {
            // An unset direction reads as InOut; an unset Effect reads as None.
            get => IntermediateObject.GetPropertyValue(nameof(Direction), ParameterDirectionKinds.InOut);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Direction), value.ToInvariantString());
        }

        #endregion

        #region Effect

        public ParameterEffectKind Effect
        {
            get => IntermediateObject.GetPropertyValue(nameof(Effect), ParameterEffectKind.None);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Effect), value.ToInvariantString());
        }

        #endregion

        #region IsException

        public bool IsException
        {
            // Both IsException and IsStream read as false when unset.
            get => IntermediateObject.GetPropertyValue(nameof(IsException), false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(IsException), value.ToInvariantString());
        }

        #endregion

        #region IsStream

        public bool IsStream
        {
            get => IntermediateObject.GetPropertyValue(nameof(IsStream), false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(IsStream), value.ToInvariantString());
        }

        #endregion

        #region DefaultValue

        public IMyValueSpecification DefaultValue
        {
            get => GetNullableSingleReference<IMyValueSpecification>(nameof(DefaultValue));
            set => AddReference(nameof(DefaultValue), value);
        }

        #endregion

        #region Type

        /// <summary>
        /// The reference is typed as IMyNamedElement, so any named element can be stored as the
        /// parameter's type.
        /// </summary>
        public IMyNamedElement Type
        {
            get => GetNullableSingleReference<IMyNamedElement>(nameof(Type));
            set => AddReference(nameof(Type), value);
        }

        #endregion

        #endregion
    }
}
