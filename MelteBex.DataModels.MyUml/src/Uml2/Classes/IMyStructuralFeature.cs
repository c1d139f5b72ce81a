namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;

    /// <summary>
    /// Represents a structural feature.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324562985_179064_24661"></METAInfo>
    [Class(true)]
    public interface IMyStructuralFeature : IMyTypedElement, IMyMultiplicityElement, IMyFeature
    {
        /// <METAInfo GUID="_19_0_2_723048b_1386330253655_28047_24675" />
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [DefaultValue(false)]
        bool IsReadOnly { get; set; }
    }
}
