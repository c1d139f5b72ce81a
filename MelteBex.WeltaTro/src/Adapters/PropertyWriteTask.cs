/*
 * Describes one write task that carries an element's properties and references, while the command
 * type, identity, meta info and owner are passed on to WriteTaskBase. Both sequences are copied
 * into new lists at construction, so later changes to the caller's collections do not reach the
 * task. ToString summarizes the task with counts rather than contents.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;

namespace MelteBex.WeltaTro.Adapters;

public sealed class PropertyWriteTask : WriteTaskBase, IPropertyWriteTask
{
    private readonly List<IntermediateProperty> _intermediateProperty;

    public IEnumerable<IntermediateProperty> IntermediateProperties => _intermediateProperty;

    public override IEnumerable<IntermediateProperty> GetIntermediateProperties()
    {
        return IntermediateProperties;
    }

    public PropertyWriteTask(TaskType commandType,
        Identifier intermediateObjectGuid,
        MetaInfo metaInfo,
        IEnumerable<IntermediateProperty> intermediateProperty,
        IEnumerable<IntermediateReference> intermediateReferences,
        Identifier intermediateObjectOwnerGuid)
        : base(commandType, intermediateObjectGuid, metaInfo, intermediateObjectOwnerGuid)
    {
        // The constructor enumerates the argument immediately, and a null sequence throws
        // ArgumentNullException here.
        _intermediateProperty = new List<IntermediateProperty>(intermediateProperty);
        IntermediateReferences = new List<IntermediateReference>(intermediateReferences);
    }

    public override string ToString()
    {
        // For example, a task with two properties and one reference shows "(2x property, 1x
        // reference)".
        return string.Format("Command Type = {0}, ElementType {1} ({2}x property, {3}x reference), Guid = {4}, Owner = {5}",
            CommandType,
            MetaInfo,
            IntermediateProperties.Count(),
            IntermediateReferences.Count(),
            IntermediateObjectGuid,
            IntermediateObjectOwnerGuid);
    }
}
