namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using CompositeStructure;
    using Uml2.CommonBehaviors;
    using Uml2.ICommonalities;
    using Deployments;

    /// <summary>
    /// Represents a property.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324600175_335839_24829" />
    public interface IMyProperty : IMyMultiplicityElement, IMyStructuralFeature, IMyPropertyExt, IMyDeploymentTarget,
        IMyConnectableElement, IConnectionEnd
    {
        /// <summary>
        /// Gets or sets the default.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1386334976478_675130_26401" />
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [DefinitionIgnore]
        string Default { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392813134625_411363_26456" />
        [Implementation(ImplementationType.GetterSetter, "DefaultValue")]
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyValueSpecification DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the aggregation kind.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1386324657980_503042_24871"></METAInfo>
        [DefaultValue(nameof(AggregationKinds.None))]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        AggregationKinds AggregationKind { get; set; }

        /// <summary>
        /// Gets whether the property is navigable.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1386324667387_236471_24913"></METAInfo>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [DefaultValue(false)]
        bool IsNavigable { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392629370488_775417_25986" />
        [Implementation(ImplementationType.Redirect, "OwningClassifier")]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyClass Class { get; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392629547198_15818_26017" />
        [Implementation(ImplementationType.Redirect, "OwningClassifier")]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyInterface Interface { get; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392629603602_100777_26243" />
        [Implementation(ImplementationType.Owner)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        new IMyDataType DataType { get; }

        /// <summary>
        /// Determines whether or not the property is automatically generated in client code, e.g. if the property is a read-only feature only for client developers.
        /// Properties that are marked as derived usually do not have a default value, because they are not meant to be written at all.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1384858964190_50230_21101" />
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [DefinitionIgnore]
        bool IsDerived { get; }

        /// <summary>
        /// Gets the properties that are redefined by this property.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1387234934948_790955_24962" />
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        [Implementation(ImplementationType.GetterSetter, "RedefinedProperty")]
        IEnumerable<IMyProperty> RedefinedProperties { get; }

        /// <summary>
        /// Gets the subsetted properties.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1387234931480_309405_24953" />
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        [Implementation(ImplementationType.GetterSetter, "SubsettedProperty")]
        IEnumerable<IMyProperty> SubsettedProperties { get; }

        /// <summary>
        /// Determines whether or not the property is a derived union, i.e. it is derived from the values of the properties that subsets this one.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1388180805380_337808_28437" />
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [DefaultValue(false)]
        bool IsDerivedUnion { get; set; }

        /// <summary>
        /// Determines whether or not the property is a ID attribute of the class.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1392467652148_185041_25995" />
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [DefaultValue(false)]
        bool IsID { get; set; }
    }

    /// <summary>
    /// Describes the aggregation kind.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324775018_907479_24912"></METAInfo>
    public enum AggregationKinds
    {
        /// <summary>
        /// Association
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1386324780218_114625_24924"></METAInfo>
        None = 0,

        /// <METAInfo GUID="_19_0_5_8b003fa_1386324783580_533764_24935"></METAInfo>
        Shared = 1,

        /// <summary>
        /// Composition
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1386324813762_930179_24939"></METAInfo>
        Composite = 2
    }

    /// <METAInfo GUID="_19_0_5_8b003fa_1387233103077_947066_24778">
    /// Describes the type of a certain property in the client context.
    /// </METAInfo>
    public enum PropertyKinds
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1387233194051_466456_24989"></METAInfo>
        None = 0,

        /// <METAInfo GUID="_19_0_5_8b003fa_1387233096567_519731_24746"></METAInfo>
        Attribute = 1,

        /// <METAInfo GUID="_19_0_5_8b003fa_1387233229017_734876_25011"></METAInfo>
        AssociationEnd = 2,

        /// <METAInfo GUID="_19_0_5_8b003fa_1387233320282_329341_25043"></METAInfo>
        StructuredProperty = 3,

        /// <METAInfo GUID="_19_0_5_8b003fa_1387233350060_859083_25081"></METAInfo>
        Port = 4,

        /// <METAInfo GUID="_19_0_5_8b003fa_1387233428709_831994_25183"></METAInfo>
        ProvidedInterface = 5,

        /// <METAInfo GUID="_19_0_5_8b003fa_1387233430665_121081_25197"></METAInfo>
        RequiredInterface = 6
    }

    /// <METAInfo GUID="_19_0_5_8b003fa_1389878261718_556184_25423"></METAInfo>
    public interface IMyPropertyExt
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1389878263484_27180_25482"></METAInfo>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [Customize(Namespace = "MyUmlExt")]
        [DefaultValue(nameof(PropertyKinds.None))]
        PropertyKinds PropertyKind { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392722761713_984798_26195" />
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        IMyClassifier OwningClassifier { get; }
    }
}
