namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using Uml2.ICommonalities;
    using Uml2.CommonBehaviors;

    /// <summary>
    /// Represents a relation of any kind
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324552676_607266_21011" />
    [Class(true)]
    public interface IMyRelationship : IConnection, IMyNamedConnectorBase
    {
        /// <summary>
        /// Gets the other elements that are related by this relationship.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1390231129957_143754_26020" />
        [Constraint(LowerBound = 1, UpperBound = uint.MaxValue, IsReadOnly = true, IsDerived = true)]
        [Implementation(ImplementationType.GetterSetter, "Target")]
        IEnumerable<IMyUmlElement> RelatedElements { get; }
    }
}
