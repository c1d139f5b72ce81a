using System.IO;
using System.Linq;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Raw
{
    /// <summary>
    /// Reads a raw model file (".rawumm", or the model part of an ".mpms" package after its "//"
    /// header lines) into an intermediate repository.
    /// </summary>
    public class ReadRawReader
    {
        private readonly string path;

        public ReadRawReader(string path)
        {
            this.path = path;
        }

        public ObjectId Import(IIntermediateRepository repository)
        {
            return Import(repository, File.OpenRead(path));
        }

        /// <summary>
        /// Adds every entry of the stream to the repository and returns the id of the model root,
        /// the entry that no other entry holds as a child. The stream is closed afterwards.
        /// </summary>
        public ObjectId Import(IIntermediateRepository repository, Stream stream)
        {
            var entries = WeltaTroRawSerializer.Deserialize(stream, new VersionInfo()).ToList();
            var children = entries.SelectMany(entry => entry.Objects).ToHashSet();
            foreach (var entry in entries)
            {
                repository.AddObject(entry);
            }
            return entries.Select(entry => entry.ObjectId).FirstOrDefault(id => !children.Contains(id), ObjectId.Empty);
        }
    }
}
