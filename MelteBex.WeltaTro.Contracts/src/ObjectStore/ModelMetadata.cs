/*
 * Holds a model's name, source and persisted flag as an immutable value that serializes both as a
 * data contract and through protobuf-net.
 */
using System.Runtime.Serialization;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts.ObjectStore
{
    [DataContract, ProtoContract]
    public class ModelMetadata
    {
        /// <summary>
        /// Data contract names n, s and p and protobuf fields 1 to 3 form the wire format, so
        /// changing them breaks reading earlier data.
        /// </summary>
        [ProtoMember(1, IsPacked = false, IsRequired = false), DataMember(Name = "n")]
        public string Name { get; private set; }

        [ProtoMember(2, IsPacked = false, IsRequired = false), DataMember(Name = "s")]
        public string Source { get; private set; }

        [ProtoMember(3, IsPacked = false, IsRequired = false), DataMember(Name = "p")]
        public bool IsPersisted { get; private set; }
        
        // For ProtoBuf
        private ModelMetadata()
        {
        }
        
        /// <summary>
        /// The empty ModelMetadata.
        /// </summary>
        [ProtoIgnore]
        public static ModelMetadata Empty { get; } = new ModelMetadata("", "", false);

        public ModelMetadata(string name, string source, bool isPersisted)
        {
            Name = name;
            Source = source;
            IsPersisted = isPersisted;
        }

        /// <summary>
        /// Returns a new instance instead of changing this one, so shared values such as Empty stay
        /// unchanged.
        /// </summary>
        public ModelMetadata WithPersisted(bool persisted)
        {
            return new ModelMetadata(Name, Source, persisted);
        }
    }
}
