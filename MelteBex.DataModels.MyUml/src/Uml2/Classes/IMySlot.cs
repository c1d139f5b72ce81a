namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.CommonBehaviors;

    /// <summary>
    /// Represents a slot of the instance which acts as a name space qualifier for the enumeration literals.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324505046_858429_20937" />
    public interface IMySlot : IMyNamedElement
    {
        /// <METAInfo GUID="_19_0_5_8b003fa_1393496845933_327486_25949" />
        [Implementation(ImplementationType.GetterSetter, "DefiningFeature")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyStructuralFeature DefiningFeature { get; set; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1393496317338_258775_25723" />
        [Implementation(ImplementationType.Owner)]
        [Constraint(LowerBound = 1, UpperBound = 1, IsReadOnly = true)]
        IMyInstanceSpecification OwningInstance { get; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1393554522922_100873_26223" />
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true, IsDerived = true)]
        [Implementation(ImplementationType.Derived)]
        IEnumerable<IMyValueSpecification> Values { get; }

        /// <METAInfo GUID="_19_0_5_8b003fa_1392812837215_153356_26305" />
        [DefinitionIgnore]
        string ValueString { get; }
    }
}
