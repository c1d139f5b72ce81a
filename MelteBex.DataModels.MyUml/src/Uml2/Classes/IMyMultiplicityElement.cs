namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.CommonBehaviors;
    using Uml2.ICommonalities;

    /// <summary>
    ///     Represents the multiplicity of a typed element.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1385631296471_367486_20868" />
    [Class(true)]
    public interface IMyMultiplicityElement : IMyNamedElement, IMyNamedElementExt,
        IConnectable
    {
        /// <summary>
        ///     Whether or not the elements of that typed element are arranged in a strict order.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsOrdered { get; set; }

        /// <summary>
        ///     Indicates whether a multi-valued element must contain only unique values.
        /// </summary>
        [DefaultValue(true)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsUnique { get; set; }

        /// <summary>
        ///     Gets or sets the lower multiplicity as a string representation.
        /// </summary>
        [Implementation(@"string value = LowerValue?.ValueString; return string.IsNullOrEmpty(value) ? ""1"" : value;", "LowerValue = this.AssignStringToValueSpecification(LowerValue, value, nameof(MyUmlReference.LowerValue));")]
        [Constraint(IsDerived = true, LowerBound = 0, UpperBound = 1)]
        string Lower { get; set; }

        /// <summary>
        ///     Gets or sets the upper multiplicity as a string representation.
        /// </summary>
        [Implementation(@"string value = UpperValue?.ValueString; return string.IsNullOrEmpty(value) ? ""1"" : value;", "UpperValue = this.AssignStringToValueSpecification(UpperValue, value, nameof(MyUmlReference.UpperValue));")]
        [Constraint(IsDerived = true, LowerBound = 0, UpperBound = 1)]
        string Upper { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392812736129_614881_26282" />
        [Implementation(ImplementationType.GetterSetter, "LowerValue")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyValueSpecification LowerValue { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392812758900_720667_26295" />
        [Implementation(ImplementationType.GetterSetter, "UpperValue")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyValueSpecification UpperValue { get; set; }
    }
}
