using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ObjectStore;

namespace MelteBex.WeltaTro.Raw
{
    /// <summary>
    /// Writes a model of an intermediate repository as raw model file; as write adapter it saves
    /// the whole target model to its path.
    /// </summary>
    public class ReadRawWriter : IWriteAdapter
    {
        private readonly string path;

        public ReadRawWriter(string path = null)
        {
            this.path = path;
        }

        /// <summary>
        /// Writes the model below rootId (a commit or a model entry) to target.
        /// </summary>
        public void Export(IIntermediateRepository repository, ObjectId rootId, StreamWriter target)
        {
            WeltaTroRawSerializer.Serialize(Collect(repository, rootId), target);
        }

        /// <summary>
        /// Writes the model "to" to the path and returns the identifiers of "from" that "to" no
        /// longer holds.
        /// </summary>
        public ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
        {
            using (var writer = new StreamWriter(path))
            {
                Export(repository, to, writer);
            }
            var kept = Collect(repository, to).Select(entry => entry.Object?.Identifier).ToHashSet();
            return Collect(repository, from).Select(entry => entry.Object?.Identifier)
                .Where(identifier => identifier != null && !kept.Contains(identifier)).ToHashSet();
        }

        /// <summary>
        /// The model entries below rootId, each once, a parent before its children.
        /// </summary>
        private static IEnumerable<ModelEntry> Collect(IIntermediateRepository repository, ObjectId rootId)
        {
            var pending = new Stack<ObjectId>();
            var seen = new HashSet<ObjectId>();
            pending.Push(rootId);
            while (pending.Count > 0)
            {
                var id = pending.Pop();
                if (!seen.Add(id))
                {
                    continue;
                }
                switch (repository.GetObject(id))
                {
                    case CommitEntry commit:
                        pending.Push(commit.Object);
                        break;
                    case ModelEntry entry:
                        yield return entry;
                        foreach (var child in entry.Objects)
                        {
                            pending.Push(child);
                        }
                        break;
                }
            }
        }
    }
}
