namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.CommonBehaviors;

    /// <summary>
    ///     Represents a parameter.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1384857601913_654365_20292" />
    public interface IMyParameter : IMyMultiplicityElement, IMyTypedElement
    {
        /// <summary>
        ///     Gets or sets the default.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1385255281797_7313_20530" />
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [DefinitionIgnore]
        string Default { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392813021449_775182_26406" />
        [Implementation(ImplementationType.GetterSetter, "DefaultValue")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyValueSpecification DefaultValue { get; set; }

        /// <summary>
        ///     Gets or sets the direction.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1385255316312_972912_20568"></METAInfo>
        [DefaultValue(nameof(ParameterDirectionKinds.In))]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        ParameterDirectionKinds Direction { get; set; }

        /// <summary>
        ///     Gets or sets the parameter effect.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1385255333594_148614_20606"></METAInfo>
        [DefaultValue(nameof(ParameterEffectKind.None))]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        ParameterEffectKind Effect { get; set; }

        /// <summary>
        ///     Whether the parameter is exceptional, meaning that the raising of the exception is considered a valid output for an
        ///     operation despite the specified type.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1385905546874_859163_21032"></METAInfo>
        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsException { get; set; }

        /// <summary>
        ///     Whether the parameter is a stream.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1385905550297_557728_21065"></METAInfo>
        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsStream { get; set; }
    }

    /// <METAInfo GUID="_19_0_5_8b003fa_1384857874024_864731_20364"></METAInfo>
    public enum ParameterDirectionKinds
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1387454495350_398844_24315"></METAInfo>
        None = 0,

        /// <METAInfo GUID="_19_0_5_8b003fa_1387310155533_125505_26256"></METAInfo>
        In = 1,

        /// <METAInfo GUID="_19_0_5_8b003fa_1384857937534_122518_20409"></METAInfo>
        InOut = 2,

        /// <METAInfo GUID="_19_0_5_8b003fa_1384857940090_917714_20422"></METAInfo>
        Out = 3,

        /// <METAInfo GUID="_19_0_5_8b003fa_1384857952274_202151_20449"></METAInfo>
        Return = 4
    }

    /// <METAInfo GUID="_19_0_5_8b003fa_1385255378301_282645_20607"></METAInfo>
    public enum ParameterEffectKind
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1385255389299_756812_20646"></METAInfo>
        None = 0,

        /// <METAInfo GUID="_19_0_5_8b003fa_1385255387298_791922_20637"></METAInfo>
        Create = 1,

        /// <METAInfo GUID="_19_0_5_8b003fa_1385255394530_826936_20656"></METAInfo>
        Read = 2,

        /// <METAInfo GUID="_19_0_5_8b003fa_1385255403697_309042_20680"></METAInfo>
        Update = 3,

        /// <METAInfo GUID="_19_0_5_8b003fa_1385255404952_478682_20695"></METAInfo>
        Delete = 4
    }
}
