namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.Classes;
    using Uml2.Templates;
    using Uml2.ICommonalities;

    /// <summary>
    /// Represents a behavior which can either be a free behavior in the model, or part of a statechart explicitly served to a method of an instance.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324395236_382433_20560" />
    [Class(true)]
    public interface IMyBehavior : IMyClass
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1393518854744_321693_25935" />
        [Implementation(ImplementationType.Calculated)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        IMyClass Class { get; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1393496962083_684464_26054" />
        [Implementation(ImplementationType.GetterSetter, "BehaviorSpecification")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyBehavioralFeature Specification { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1387460282012_668947_24860" />
        [DefaultValue(true)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsReentrant { get; set; }
    }
}
