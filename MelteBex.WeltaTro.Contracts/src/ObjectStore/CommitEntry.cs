/*
 * Immutable commit record that points at one object and its ancestor commits, serialized under
 * short DataContract names and protobuf tags. Its identity is an ObjectId taken from ObjectId.Get
 * at construction, and each With method builds a new entry, so the identity is taken again.
 */
using System.Runtime.Serialization;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts.ObjectStore;

[DataContract]
[ProtoContract]
public class CommitEntry: IObject
{
    /// <summary>
    /// Left out of the protobuf payload but written in DataContract output under "i".
    /// </summary>
    [DataMember(Name = "i")]
    [ProtoIgnore]
    public ObjectId ObjectId {get;private set;}
    
    [DataMember(Name = "o")]
    [ProtoMember(1)]
    public ObjectId Object {get;private set; }
    [DataMember(Name = "a")]
    [ProtoMember(2)]
    public ObjectId[] Ancestors {get;private set;}
    [DataMember(Name = "m")]
    [ProtoMember(3)]
    public ModelMetadata Metadata {get;private set; }

    public ObjectId[] SubObjects => new[] { Object };

    /// <summary>
    /// Leaves ObjectId at its default and fills Ancestors and Metadata with empty values instead of
    /// null.
    /// </summary>
    private CommitEntry()
    {
        this.Ancestors = [];
        this.Metadata = new ModelMetadata(string.Empty, string.Empty, false);
    }
    
    public CommitEntry(ObjectId subObject, ModelMetadata metadata, ObjectId[] ancestors)
    {
        this.Object = subObject;
        this.Metadata = metadata;
        this.Ancestors = ancestors;
        // Assigned last, so ObjectId.Get runs after Object, Metadata and Ancestors are already
        // set.
        this.ObjectId = ObjectId.Get(this);
    }
    
    

    public CommitEntry(ObjectId subObject, ModelMetadata metadata) : this(subObject, metadata, [])
    {
    }


    public IObject WithoutObject(ObjectId withoutObject)
    {
        return new CommitEntry(ObjectId.Empty, Metadata, Ancestors);
    }

    public IObject WithObject(ObjectId withObject)
    {
        return new CommitEntry(withObject, Metadata, Ancestors);
    }

    public IObject WithMetadata(ModelMetadata metadata)
    {
        return new CommitEntry(Object, metadata, Ancestors);
    }

    /// <summary>
    /// Equality and hashing rest on ObjectId alone, so two entries with the same id are equal
    /// whatever else they hold.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is not CommitEntry other) return false;

        return this.ObjectId == other.ObjectId;
    }

    public override int GetHashCode()
    {
        return this.ObjectId.GetHashCode();
    }
    public static bool operator ==(CommitEntry? a, CommitEntry? b)
    {
        return Equals(a, b);
    }

    public static bool operator !=(CommitEntry? a, CommitEntry? b)
    {
        return !(a == b);
    }

    public CommitEntry WithAncestors(ObjectId objectId)
    {
        return new CommitEntry(this.Object, this.Metadata, [objectId]);
    }
}
