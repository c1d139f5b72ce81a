using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Adapters;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// One unit of work for a write adapter. CommandType decides whether it is created, updated,
    /// deleted, force-updated or left unchanged.
    /// </summary>
    public interface IWriteTask
    {
        /// <summary>
        ///     The unique object identifier
        /// </summary>
        Identifier IntermediateObjectGuid { get; set; }

        /// <summary>
        ///     How the task should be handled
        /// </summary>
        TaskType CommandType { get; set; }

        /// <summary>
        /// Getter only; change the MetaInfo contents in place rather than replacing it.
        /// </summary>
        MetaInfo MetaInfo { get; }

        IEnumerable<IntermediateReference> IntermediateReferences { get; }

        /// <summary>
        /// The owner identifier that the element is written under.
        /// </summary>
        Identifier IntermediateObjectOwnerGuid { get; set; }
        /// <summary>
        /// A method, not a property, so each call may enumerate afresh.
        /// </summary>
        IEnumerable<IntermediateProperty> GetIntermediateProperties();
    }
}
