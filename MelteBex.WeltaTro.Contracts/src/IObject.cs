/*
 * Contract for stored objects that are linked to sub-objects by ObjectId; protobuf-net serializes
 * them as ModelEntry or CommitEntry, and neither SubObjects nor ObjectId is serialized.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;
using MelteBex.WeltaTro.Contracts.ObjectStore;

[assembly: InternalsVisibleTo("UmlValidator, PublicKey=002400000480000094000000060200000024000052534131000400000100010051E713C628B21B630057BDDF778F9CBDCCDADD5884C4EE447548F27525D0A05ED9C71A56A3B604D675C706B40F14FA4EB96CC377EC12908CB42A76BC0B1C66F392CE024483496FECF46496F2180F81E5924F4B189A4A22FB6573F6336ABE08674AD4AC5F4906B00AB31A3B8D4D61EA66EB7D33429B52C85558A13DB51FDE390A20")]

namespace MelteBex.WeltaTro.Contracts
{
    [ProtoContract]
    [ProtoInclude(331, typeof(ModelEntry))]
    [ProtoInclude(332, typeof(CommitEntry))]
    public interface IObject
    {
        [ProtoIgnore]
        ObjectId[] SubObjects { get; }
        [ProtoIgnore]
        ObjectId ObjectId { get; }

        /// <summary>
        /// Both editing methods return an IObject, so use the returned object; the signature does
        /// not promise that the receiver changes.
        /// </summary>
        IObject WithoutObject(ObjectId withoutObject);

        IObject WithObject(ObjectId withObject);
    }
}
