namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.ICommonalities;
    using Uml2.CommonBehaviors;

    /// <summary>
    /// Represents a reception
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324731520_880986_24782" />
    public interface IMyReception : IMyBehavioralFeature, IMyTypedElement, IParameterOwner
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1393496907865_282114_26027" />
        [Implementation(ImplementationType.GetterSetter, "ReceptionSignal")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMySignal Signal { get; set; }
    }
}
