using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// An immutable object of the intermediate model. Every change returns the changed object
    /// (or the same instance when nothing changed), so callers must keep the result.
    /// </summary>
    [ProtoContract(Name = "iobj")]
    [ProtoInclude(100, typeof(IntermediateObject))]
    public interface IIntermediateObject : IReadOnlyIntermediateObject, IIntermediateElement
    {
        new MetaInfo MetaInfo { get; }
        IntermediateObjectBuilder ToBuilder();
        IIntermediateObject WithIdentifier(Identifier identifier);
        IIntermediateObject WithMetaTag(string name, string value);
        IIntermediateObject RemoveProperty(string name, string @namespace);
        IIntermediateObject AddOrUpdateProperty(string name, string @namespace, string value);
        IIntermediateObject AddOrUpdateProperty(string name, string @namespace, string value, string reference);
        IIntermediateObject AddTag(string name, string value, string identifier);
        IIntermediateObject AddTag(IIntermediateTag tag);
        IIntermediateObject AddOrUpdateTag(string name, string value);
        IIntermediateObject UpdateTag(IIntermediateTag tag, string value);
        IIntermediateObject DeleteTag(string id);
        IIntermediateObject DeleteTags(string name);
    }
}
