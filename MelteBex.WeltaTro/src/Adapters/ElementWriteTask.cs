/*
 * Wraps one intermediate object and its references as a write task, adding the property bag and a
 * reference list to the command type, identifiers and metadata kept by WriteTaskBase.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Adapters
{
    public class ElementWriteTask : WriteTaskBase, IElementWriteTask
    {
        public IIntermediateObject IntermediateObject { get; set; }

        public override IEnumerable<IntermediateProperty> GetIntermediateProperties()
        {
            var elem = IntermediateObject;
            // Returns null rather than an empty sequence when no object is attached, so callers
            // must check before enumerating.
            return elem == null ? null : elem.PropertyBag;
        }

        public ElementWriteTask(
            TaskType commandType,
            Identifier intermediateObjectGuid,
            MetaInfo metaInfo,
            IIntermediateObject intermediateObjectCore,
            IEnumerable<IntermediateReference> intermediateReferences,
            Identifier intermediateObjectOwnerGuid
        ) : base(commandType, intermediateObjectGuid, metaInfo, intermediateObjectOwnerGuid)
        {
            IntermediateObject = intermediateObjectCore;
            // A null reference sequence becomes an empty list, and any other sequence is copied,
            // so later changes to the caller's collection are not seen and ToString can always
            // count the links.
            if (intermediateReferences == null)
            {
                IntermediateReferences = new List<IntermediateReference>();
            }
            else
            {
                IntermediateReferences = new List<IntermediateReference>(intermediateReferences);
            }
        }

        public override string ToString()
        {
            return $"CommandType: {CommandType} MetaInfo: {MetaInfo} AttributeCount: {IntermediateObject?.PropertyBag.Count()} LinkCount: {IntermediateReferences.Count()} ElementGuid: {IntermediateObjectGuid} OwnerGuid: {IntermediateObjectOwnerGuid}";
        }
    }
}
