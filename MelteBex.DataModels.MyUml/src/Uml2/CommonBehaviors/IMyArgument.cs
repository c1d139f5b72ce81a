namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.Classes;
    using Uml2.ICommonalities;

    /// <METAInfo GUID="_19_0_5_8b003fa_1392813064752_272964_26346" />
    public interface IMyArgument : IMyNamedElement, IConnectable
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1392813049626_30612_26308" />
        [Implementation(ImplementationType.GetterSetter, "ParameterReference")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyParameter Parameter { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392813010992_585826_26275" />
        [Implementation(ImplementationType.GetterSetter, "ValueSpecification")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyValueSpecification ValueSpecification { get; set; }
    }
}
