/*
 * Tag contract that protobuf-net serializes as "tag", with two concrete tag types as subtypes.
 */
using System;
using System.Runtime.Serialization;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts
{
    [ProtoContract(Name = "tag")]
    [ProtoInclude(43, typeof(IntermediateTag))]
    [ProtoInclude(44, typeof(IntermediateTagExt))]
    public interface IIntermediateTag : IEquatable<IIntermediateTag>
    {
        /// <summary>
        /// Excluded from both data-contract and protobuf serialization, so Id does not survive a
        /// round trip.
        /// </summary>
        [IgnoreDataMember]
        [ProtoIgnore]
        string Id { get; }
        string Value { get; }
        string Name { get; }
        string SimpleName { get; }
        string StereotypeQName { get; }
        string ProfileName { get; }

        IIntermediateTag WithValue(string value);
    }
}
