// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the write adapter of the connectors: turns the difference between two model versions into
// write tasks and hands them to the connector of the server root.
using System.Collections;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Settings;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ModelViews;
using Nito.AsyncEx;
using NLog;

namespace AlraNex.Connect.Common.ApiConnector.Writer
{
    /// <summary>Asks the user to confirm the changes about to be written; false stops the sync.</summary>
    public delegate bool ConfirmChangesHandler(IEnumerable<IWriteTask> updateTasks, IEnumerable<IWriteTask> createTasks, IEnumerable<IWriteTask> deleteTasks);

    /// <summary>The write tasks of one sync, split by kind, and whether the sync goes on.</summary>
    public class PreparedWriteTasks : IEnumerable<IWriteTask>
    {
        public PreparedWriteTasks(IEnumerable<IWriteTask> tasks)
        {
            foreach (IWriteTask task in tasks)
            {
                switch (task.CommandType)
                {
                    case TaskType.Create: CreateTasks.Add(task); break;
                    case TaskType.Update:
                    case TaskType.ForceUpdate: UpdateTasks.Add(task); break;
                    case TaskType.Delete: DeleteTasks.Add(task); break;
                    default: UnchangedTasks.Add(task); break;
                }
            }
        }

        public List<IWriteTask> CreateTasks { get; } = new();
        public List<IWriteTask> UpdateTasks { get; } = new();
        public List<IWriteTask> DeleteTasks { get; } = new();
        public List<IWriteTask> UnchangedTasks { get; } = new();
        public bool ContinueSync { get; set; } = true;

        /// <summary>The tasks that change the server (creates, updates, deletes).</summary>
        public IEnumerable<IWriteTask> AllTasks => CreateTasks.Concat(UpdateTasks).Concat(DeleteTasks).ToList();

        public IEnumerator<IWriteTask> GetEnumerator() => AllTasks.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Saves the changes between two repository versions to the server: each changed object of
    /// the converted target version becomes a create, update or delete task.
    /// </summary>
    public abstract class ApiWriter<T> : IAsyncWriteAdapter
    {
        protected static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        protected readonly IApiConnector<T> _apiConnector;
        protected readonly Func<IModelReader, IModelReader> _converterFactory;
        protected readonly IReaderData<T> _readerData;
        protected readonly bool _diagramsOnly;
        protected readonly ConfirmChangesHandler? _confirmChangesHandler;
        protected readonly CancellationToken _cancellationToken;
        protected readonly IApiSetting _serverSettings;

        protected ApiWriter(IApiConnector<T> apiConnector, Func<IModelReader, IModelReader> converterFactory, IReaderData<T> readerData, bool diagramsOnly,
            ConfirmChangesHandler? confirmChangesHandler = null, CancellationToken cancellationToken = default)
        {
            _apiConnector = apiConnector;
            _converterFactory = converterFactory;
            _readerData = readerData;
            _diagramsOnly = diagramsOnly;
            _confirmChangesHandler = confirmChangesHandler;
            _cancellationToken = cancellationToken;
            _serverSettings = apiConnector.Settings;
        }

        public abstract Task ExecuteTaskAsync(IEnumerable<IWriteTask> writeTasks);

        public ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options) =>
            AsyncContext.Run(() => SaveAsync(repository, from, to, options));

        public async Task<ISet<Identifier>> SaveAsync(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
        {
            if (from == to)
                return new HashSet<Identifier>();

            var fromView = new ReadOnlySelectiveView(repository, from, ReferenceConstraints.All);
            var toView = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.All);
            HashSet<Identifier> changed = repository.Diff(fromView, toView, ReferenceConstraints.Public, ReferenceConstraints.Private);
            // The converters read whole views: a selective view keeps no in-reference of default constraints (a relationship's ends).
            IModelReader fromReader = _converterFactory(repository.GetView(from));
            IModelReader toReader = _converterFactory(repository.GetView(to));

            List<IWriteTask> tasks = CreateWriteTasks(fromReader, toReader, changed).ToList();
            _logger.Info($"SaveAsync() - {changed.Count} changed object(s), {tasks.Count} write task(s).");
            await ExecuteTaskAsync(tasks).ConfigureAwait(false);
            return changed;
        }

        /// <summary>
        /// One task per object of the converted models: Create when only the target has it,
        /// Delete when only the source has it, Update when it changed or lost a link, Unchanged
        /// otherwise (so the sort service sees the whole tree). Diagram-only syncs keep only
        /// diagram objects. A link the source has and the target no longer has (old references
        /// less current, between objects both have; the owner stays with the hierarchy) goes with
        /// the task as a reference with an empty source and the removed link's target and group.
        /// </summary>
        protected virtual IEnumerable<IWriteTask> CreateWriteTasks(IModelReader fromReader, IModelReader toReader, ISet<Identifier> changed)
        {
            var seen = new HashSet<Identifier>();
            foreach (IIntermediateObject target in AllObjects(toReader))
            {
                if (!seen.Add(target.Identifier) || (_diagramsOnly && !IsDiagram(target)))
                    continue;
                IIntermediateObject? source = fromReader.GetObject(target.Identifier);
                List<IntermediateReference> references = toReader.GetOutReferences(target.Identifier).ToList();
                List<IntermediateReference> removed = source == null ? new() : fromReader.GetOutReferences(target.Identifier)
                    .Where(r => !string.Equals(r.GroupName, Consts.IN_OUT_REF_NAME, StringComparison.OrdinalIgnoreCase) && toReader.GetObject(r.Target) != null)
                    .Except(references).Select(r => new IntermediateReference(Identifier.Empty, r.Target, r.GroupName)).ToList();
                TaskType type = source == null ? TaskType.Create : changed.Contains(target.Identifier) || removed.Count > 0 ? TaskType.Update : TaskType.Unchanged;
                Identifier owner = toReader.GetOwner(target.Identifier);
                references.AddRange(removed);
                yield return type == TaskType.Create
                    ? new ElementWriteTask(type, target.Identifier, target.MetaInfo, target, references, owner)
                    : new PropertyWriteTask(type, target.Identifier, target.MetaInfo, target.PropertyBag, references, owner);
            }

            foreach (IIntermediateObject source in AllObjects(fromReader))
            {
                if (seen.Add(source.Identifier) && toReader.GetObject(source.Identifier) == null && (!_diagramsOnly || IsDiagram(source)))
                    yield return new ElementWriteTask(TaskType.Delete, source.Identifier, source.MetaInfo, source, fromReader.GetOutReferences(source.Identifier), fromReader.GetOwner(source.Identifier));
            }
        }

        private static bool IsDiagram(IIntermediateObject obj) => obj.MetaInfo.GetModelObjectTypeString()?.EndsWith("Diagram", StringComparison.Ordinal) == true;

        private static IEnumerable<IIntermediateObject> AllObjects(IModelReader reader)
        {
            var pending = new Stack<Identifier>(reader.GetRootIdentifiers().Reverse());
            var visited = new HashSet<Identifier>();
            while (pending.Count > 0)
            {
                Identifier id = pending.Pop();
                if (!visited.Add(id))
                    continue;
                IIntermediateObject? obj = reader.GetObject(id);
                if (obj != null)
                    yield return obj;
                foreach (Identifier child in reader.GetOwned(id).Reverse())
                    pending.Push(child);
            }
        }

        /// <summary>
        /// Splits the tasks by kind, lets the connector work out order and parents, and asks for
        /// confirmation of the changes.
        /// </summary>
        protected async Task<PreparedWriteTasks> PrepareTasksAndConfirmChangesAsync(IEnumerable<IWriteTask> tasks, CancellationToken cancellationToken)
        {
            var prepared = new PreparedWriteTasks(tasks);
            await _apiConnector.CalculateStatisticsForSortingAsync(prepared, _readerData, cancellationToken).ConfigureAwait(false);
            if (_confirmChangesHandler != null && (prepared.CreateTasks.Count > 0 || prepared.UpdateTasks.Count > 0 || prepared.DeleteTasks.Count > 0))
                prepared.ContinueSync = _confirmChangesHandler(prepared.UpdateTasks, prepared.CreateTasks, prepared.DeleteTasks);
            return prepared;
        }
    }
}
