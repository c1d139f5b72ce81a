/*
 * Holds the state every write task shares: command type, metadata, element and owner identifiers,
 * and references, while property retrieval is left to derived tasks.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Adapters;

public abstract class WriteTaskBase : IWriteTask
{
    public TaskType CommandType { get; set; }
    /// <summary>
    /// Metadata is fixed at construction, while the command type and both identifiers stay
    /// settable.
    /// </summary>
    private readonly MetaInfo _metaInfo;
    public MetaInfo MetaInfo => _metaInfo;
    public Identifier IntermediateObjectOwnerGuid { get; set; }
    public Identifier IntermediateObjectGuid { get; set; }

    protected WriteTaskBase(TaskType commandType, Identifier intermediateObjectGuid, MetaInfo metaInfo, Identifier intermediateObjectOwnerGuid)
    {
        _metaInfo = metaInfo;
        IntermediateObjectGuid = intermediateObjectGuid;
        CommandType = commandType;
        IntermediateObjectOwnerGuid = intermediateObjectOwnerGuid;
    }

    /// <summary>
    /// The base constructor leaves this null, so derived tasks such as ElementWriteTask must assign
    /// it.
    /// </summary>
    public IEnumerable<IntermediateReference> IntermediateReferences { get; protected set; }

    public abstract IEnumerable<IntermediateProperty> GetIntermediateProperties();
}
