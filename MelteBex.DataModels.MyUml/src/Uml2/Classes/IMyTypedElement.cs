namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System;
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;

    /// <summary>
    /// Represents an element that has a type.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1385492531376_295436_24818"></METAInfo>
    [Class(true)]
    public interface IMyTypedElement : IMyNamedElement
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1385492545861_399958_24842"/>
        [Implementation(ImplementationType.GetterSetter, "Type")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyNamedElement Type { get; set; }
    }
}
