namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.Classes;

    /// <METAInfo GUID="_19_0_5_8b003fa_1392722824318_520813_26226" />
    public interface IMyCallEvent : IMyEvent
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1392722832931_301445_26258" />
        [Implementation(ImplementationType.GetterSetter, "CallEventReference")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyOperation Operation { get; set; }
    }
}
