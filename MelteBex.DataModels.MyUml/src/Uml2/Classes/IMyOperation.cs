namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.Templates;
    using Uml2.ICommonalities;
    using Uml2.CommonBehaviors;

    /// <summary>
    ///     Represents an operation.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324477742_129731_24440" />
    public interface IMyOperation : IMyBehavioralFeature, IMyOperationExt,
        IMyTypedElement, IMyNamedElement, IMyNamedElementExt, IConnectable, IParameterOwner
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1387536822494_167496_24471" />
        [Implementation(ImplementationType.Calculated)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyInterface Interface { get; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1387536830878_305237_24484" />
        [Implementation(ImplementationType.Calculated)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyClass Class { get; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1393500086385_877865_25987" />
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        [Implementation(ImplementationType.GetterSetter, "RedefinedOperations")]
        IEnumerable<IMyOperation> RedefinedOperations { get; }

        /// <summary>
        ///     Determines whether an Operation is a query, i.e. does not change the state of the system.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1388153720376_376777_26144" />
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [DefaultValue(false)]
        bool IsQuery { get; set; }
    }

    /// <METAInfo GUID="_19_0_5_8b003fa_1389888132573_635865_24525" />
    public interface IMyOperationExt
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1389888134323_979859_24600" />
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [Customize(Namespace = "MyUmlExt")]
        [DefaultValue("")]
        string Code { get; set; }
    }
}
