using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ObjectStore;

namespace MelteBex.WeltaTro.Raw
{
    /// <summary>
    /// Section of a raw model file the reader is in; Exit after a section's closing bracket.
    /// </summary>
    internal enum ReadModes
    {
        None,
        Exit,
        PropertyBag,
        Property,
        TagExt,
        Objects,
        MetaInformation,
        References
    }

    /// <summary>
    /// Version of the raw file being read, from "_umDocument" or the "WeltaTro vX/WeltaTro" comment.
    /// </summary>
    public class VersionInfo
    {
        public RawVersion Version { get; set; }
    }

    /// <summary>
    /// State of WeltaTroRawSerializer.Deserialize while it walks the tokens of one file.
    /// </summary>
    internal sealed class RawReaderParams
    {
        public VersionInfo meta;
        public ReadModes lastMode = ReadModes.None;
        public string lastPropertyName;
        public string lastIdentifier;
        public string lastName = "";
        public IntermediateReference ownerId;
        public List<ObjectId> referenceTargets = new List<ObjectId>();
        public List<IntermediateReference> objectReferences = new List<IntermediateReference>();
        public List<IntermediateProperty> elementsList = new List<IntermediateProperty>();
        public List<IIntermediateTag> tagExtList = new List<IIntermediateTag>();
        public List<KeyValuePair<string, string>> keyValuePairList = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Clears the per-object state once an entry is built.
        /// </summary>
        public void Reset()
        {
            lastIdentifier = null;
            lastName = "";
            ownerId = null;
            referenceTargets = new List<ObjectId>();
            objectReferences = new List<IntermediateReference>();
            elementsList = new List<IntermediateProperty>();
            tagExtList = new List<IIntermediateTag>();
            keyValuePairList = new List<KeyValuePair<string, string>>();
        }
    }
}
