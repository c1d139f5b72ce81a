/*
 * Sends model changes to a database through a set of registered table writers, and reshapes and
 * orders the write tasks beforehand. The constructor registers the writers and then gives every
 * one of them the same set of concurrent caches, so a value one writer stores is visible to all
 * the others. FixWriteTasks runs four maps over the create, update and delete sets. Creates of
 * items that already have an identifier become updates, and deletes are redirected to recorded
 * identifiers. OrderDependentTasks sorts tasks by a chain of tag comparisons, and ResolveElement
 * picks each task's writer by its metamodel tag.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    /// <summary>
    /// Supplies its own writer registrations, task ordering, task fixing and writer lookup on top
    /// of EaDbWriterBase.
    /// </summary>
    public class UmlEaDbWriter : EaDbWriterBase
    {
        /// <summary>
        /// Writer returned when PackageTableWriter2 is registered; FixConnectorType keeps its
        /// WritingTimeout in step with the other connector's ReadingTimeout.
        /// </summary>
        private ISqlWriteCache _unifyMetamodelIdConnector;
        /// <summary>
        /// Writer returned when EaPackageTableWriter is registered; FixConnectorType checks this
        /// field and the one above for null before using them.
        /// </summary>
        private ISqlWriteCache _datamanagerMetamodelIdConnector;

        public UmlEaDbWriter(string providerString, DbConnection dbConnection, Func<IModelReader, IModelReader> converterFactory, ConfirmChangesHandler confirmChangesHandler = null)
            : base(providerString, dbConnection, converterFactory, confirmChangesHandler)
        {
            // SetupQueryMap must run first, because InitGuidDictionaries only hands the shared
            // caches to writers already in ElementsByKey; a writer registered afterwards would get
            // none of them.
            SetupQueryMap();
            InitGuidDictionaries();
        }

        internal override IEnumerable<IWriteTask> OrderDependentTasks(IEnumerable<IWriteTask> tasks)
        {
            // OrderBy on a bool puts false before true, so tasks whose tag equals the given value
            // sort after those that don't, and each ThenBy only breaks ties left by the
            // comparisons before it. For example, a task matching only the first comparison comes
            // after every task failing it, whatever its later tags are. The sort is stable and
            // deferred, so it runs when the caller enumerates the result.
            return tasks.OrderBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40429)) == ResourceStrings.GetString(40421))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40404)) == ResourceStrings.GetString(40387))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(39981)) == ResourceStrings.GetString(39966))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40059)) == ResourceStrings.GetString(40045))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40022)) == ResourceStrings.GetString(40006))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40097)) == ResourceStrings.GetString(40077))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40169)) == ResourceStrings.GetString(40149))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40830)) == ResourceStrings.GetString(40822))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40806)) == ResourceStrings.GetString(40798))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40784)) == ResourceStrings.GetString(40776))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40887)) == ResourceStrings.GetString(40879))
                .ThenBy(task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40861)) == ResourceStrings.GetString(40853));
        }

        protected override void FixWriteTasks(HashSet<IWriteTask> createNewTasks, HashSet<IWriteTask> updateTasks, HashSet<IWriteTask> deleteTasks)
        {
            // The four maps are built on the first call only and reused on later calls, so
            // whatever they collect in Relations carries over between calls.
            if (pendingEntries == null)
            {
                pendingEntries = new List<IMapBase>()
                {
                    new ConstraintLoader(Factory),
                    new LinkWriteMap(Factory),
                    new PropertyWriteMap(Factory),
                    new ElementWriteMap(Factory),
                };
            }
            // Maps run one after another in list order, and each one sees the task sets as the
            // earlier maps left them.
            foreach (var fixer in pendingEntries)
            {
                FixTask(createNewTasks, updateTasks, deleteTasks, fixer);
            }
        }

        private void FixTask(HashSet<IWriteTask> createNewTasks, HashSet<IWriteTask> updateTasks, HashSet<IWriteTask> deleteTasks, IMapBase fixer)
        {
            // A task belongs to this map when that tag equals the map's Uri; tasks of other maps
            // are left untouched here.
            Func<IWriteTask, bool> matchesFixer = task => task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40845)) == fixer.Uri;
            Func<IElementWriteTask, bool> passesFilter = eltTask => PassesElementFilter(eltTask, fixer);

            // read all elements from our createNewTask list
            var eltCreateTasks = createNewTasks.Where(matchesFixer)
                .OfType<IElementWriteTask>().Where(passesFilter);

            // read all properties from our updateTasks
            var propTasks = updateTasks.Where(matchesFixer)
                .OfType<IPropertyWriteTask>();

            // read all elements from our deleteTasks
            var eltDeleteTasks = deleteTasks.Where(matchesFixer)
                .OfType<IElementWriteTask>().Where(passesFilter);

            // Move Elements from creation task to update task, if they already exist
            foreach (var task in eltCreateTasks.ToList())
            {
                // Each loop runs over a ToList snapshot because it adds to and removes from the
                // same hash sets the lazy queries read, and enumerating the query directly while
                // doing so would throw.
                var key = fixer.CreateKey(task);
                
                // A known identifier means the item already exists, so the create becomes an
                // update of that identifier carrying the object's property bag, and the create
                // task is dropped.
                if(fixer.TryGetIdentifier(key, out Identifier umlIdentifier))
                {
                    var taskReplacement = new PropertyWriteTask(TaskType.Update, umlIdentifier, task.MetaInfo, task.IntermediateObject.PropertyBag, task.IntermediateReferences, task.IntermediateObjectOwnerGuid);
                    updateTasks.Add(taskReplacement);
                    createNewTasks.Remove(task);
                    continue;
                }
                // Items that are not yet known are recorded under their key in the map's Relations
                // instead.
                fixer.Relations[key]
                    .Add(fixer.CreateRecord(task));
            }

            // propTasks is evaluated only here, after the loop above, so it runs over updateTasks
            // as that loop left them; the snapshot keeps the replacements added below from being
            // visited again.
            foreach (var task in propTasks.ToList())
            {
                var key = fixer.CreateKey(task);

                // Update tasks whose key resolves are swapped for one aimed at the found
                // identifier with an empty owner guid; unresolved ones stay unchanged.
                if (fixer.TryGetIdentifier(key, out Identifier umlIdentifier))
                {
                    var taskReplacement = new PropertyWriteTask(TaskType.Update, umlIdentifier, task.MetaInfo, task.IntermediateProperties, task.IntermediateReferences, Identifier.Empty);
                    updateTasks.Add(taskReplacement);
                    updateTasks.Remove(task);
                }

            }

            // replace elements in deletion with deletions of the existing records
            foreach (var elementTask in eltDeleteTasks.ToList())
            {
                var key = fixer.CreateKey(elementTask);

                // Holds the records whose replacement delete was added, so only those are dropped
                // from Relations once the inner loop is done.
                var leftOvers = new List<IConstraintRecord>();

                // Each record under the key yields its own delete aimed at
                // Identifier.Create(record.Value). With no records, the original delete task stays
                // in the set; otherwise it is removed.
                foreach (var record in fixer.GetValues(key))
                {
                    var replacementTask = new ElementWriteTask(TaskType.Delete, Identifier.Create(record.Value),
                        elementTask.MetaInfo, elementTask.IntermediateObject, elementTask.IntermediateReferences,
                        elementTask.IntermediateObjectOwnerGuid);

                    deleteTasks.Remove(elementTask);

                    // When an update task has the same object guid, no delete is added for this
                    // record and the record stays in Relations.
                    if (updateTasks.Any(task => task.IntermediateObjectGuid == replacementTask.IntermediateObjectGuid))
                    {
                        continue;
                    }
                    deleteTasks.Add(replacementTask);
                    leftOvers.Add(record);
                }
                foreach (var record in leftOvers)
                {
                    fixer.Relations[key].Remove(record);
                }
            }
        }

        private static bool PassesElementFilter(IElementWriteTask task, IMapBase fixer)
        {
            // The empty-string default makes a missing property count as empty, which lets the
            // task pass.
            var value = task.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(40837), ResourceStrings.GetString(40832), string.Empty);
            // Only the map whose Uri equals this string filters anything. For that map, tasks with
            // either of the two values below are left out of the create and delete handling; every
            // other map receives every task.
            if (!string.IsNullOrEmpty(value) && fixer.Uri == ResourceStrings.GetString(40955))
            {
                return value != ResourceStrings.GetString(40948) && value != ResourceStrings.GetString(40939);
            }
            return true;
        }

        #region EaTasks
        internal override ISqlWriteCache ResolveElement(IWriteTask task)
        {
            // The metamodel tag is the key used to look up the writer in ElementsByKey.
            var metamodelIdentifier = task.MetaInfo.GetInfoTag(ResourceStrings.GetString(40365));

            if (metamodelIdentifier.Equals( ResourceStrings.GetString(40350) ) ||
                metamodelIdentifier.Equals( ResourceStrings.GetString(40325) )) {
                // Tasks with either of these two tags first bring the two connector timeouts into
                // line, and this happens on every such call.
                FixConnectorType();
            }

            // A tag with no registered writer gives null.
            if (ElementsByKey.ContainsKey(metamodelIdentifier))
            {
                return ElementsByKey[metamodelIdentifier];
            }
            return null;
        }

        /// <summary>
        /// Registers the table writers for all EA tables.
        /// </summary>
        private void SetupQueryMap()
        {
            RegisterElement(new ElementTableWriter(Factory));
            RegisterElement(new PackageTableWriter(Factory));
            RegisterElement(new OwnerConstraintWriter(Factory));
            RegisterElement(new ObjectTableWriter(Factory));
            RegisterElement(new SimpleTableWriter(Factory));
            RegisterElement(new ConnectorTableWriter(Factory));
            RegisterElement(new ReferenceLinkWriter(Factory));
            RegisterElement(new NamedReferenceLinkWriter(Factory));
            RegisterElement(new ObjectTableAdapter(Factory));
            // The returned writer is kept so FixConnectorType can align its ReadingTimeout.
            _datamanagerMetamodelIdConnector = RegisterElement(new EaPackageTableWriter(Factory));
            RegisterElement(new OwnerIdResolvingAdapter(Factory));
            RegisterElement(new IntermediateObjectAdapter(Factory));
            RegisterElement(new GuidIdMappingAdapter(Factory));
            RegisterElement(new MaxValueSequenceAdapter(Factory));
            RegisterElement(new OwnerLinkAdapter(Factory));
            RegisterElement(new ElementTableWriter2(Factory));
            RegisterElement(new DiagramTableWriter(Factory));
            RegisterElement(new ModelTableWriter(Factory));
            RegisterElement(new EaDbColumnTable(Factory));
            // Also kept; FixConnectorType aligns its WritingTimeout with the writer stored above.
            _unifyMetamodelIdConnector = RegisterElement(new PackageTableWriter2(Factory));
            RegisterElement(new ObjectTable(Factory));
            RegisterElement(new GuidKeyedTableWriter(Factory));
            RegisterElement(new ResolvingTableWriter(Factory));
            RegisterElement(new ConfigTableWriter(Factory));
            RegisterElement(new IdSequenceTableWriter(Factory));
            RegisterElement(new AttributeTable(Factory));
            RegisterElement(new PackageTable(Factory));
            RegisterElement(new DiagramTable(Factory));
            RegisterElement(new ConnectorTable(Factory));
            RegisterElement(new GuidMappedTableWriter(Factory));
            RegisterElement(new GuidPairTableAdapter(Factory));
            RegisterElement(new ParentTableAdapter(Factory));
            RegisterElement(new NoteTableAdapter(Factory));
            RegisterElement(new GuidIdTableAdapter(Factory));
            RegisterElement(new IntermediateObjectTableAdapter(Factory));
            RegisterElement(new ModelTable(Factory));
            RegisterElement(new ObjectTableWriter2(Factory));
            RegisterElement(new OwnerTableWriter(Factory));
            RegisterElement(new PackageTableWriter3(Factory));
        }

        private void InitGuidDictionaries()
        {
            // One instance of each cache is made and shared by every registered writer, so all
            // writers read and write the same entries; ConcurrentDictionary keeps those entries
            // consistent if the writers use them concurrently.
            var scenarioDictionary = new ConcurrentDictionary<string, string>();
            var connectorIdDictionary = new ConcurrentDictionary<string, string>();
            var tagDictionary = new ConcurrentDictionary<string, string>();
            var guidDictionary = new ConcurrentDictionary<string, string>();
            var xrefDictionary = new ConcurrentDictionary<string, string>();
            var packageIdDictionary = new ConcurrentDictionary<string, string>();
            var objectIdDictionary = new ConcurrentDictionary<string, string>();
            var operationDictionary = new ConcurrentDictionary<string, string>();
            var diagramDictionary = new ConcurrentDictionary<string, string>();
            // Unlike the other caches, this one maps a key to a pair of strings.
            var resolvedOwnerDictionary = new ConcurrentDictionary<string, Tuple<string, string>>();
            var nameDictionary = new ConcurrentDictionary<string, string>();
            var stereotypeDictionary = new ConcurrentDictionary<string, string>();
            var attributeDictionary = new ConcurrentDictionary<string, string>();

            foreach (var eaTask in ElementsByKey.Values)
            {
                eaTask.ScenarioCache = scenarioDictionary;
                eaTask.ConnectorIdCache = connectorIdDictionary;
                eaTask.TagCache = tagDictionary;
                eaTask.GuidCache = guidDictionary;
                eaTask.XrefCache = xrefDictionary;
                eaTask.PackageIdCache = packageIdDictionary;
                eaTask.ObjectIdCache = objectIdDictionary;
                eaTask.OperationCache = operationDictionary;
                eaTask.DiagramCache = diagramDictionary;
                eaTask.ResolvedOwnerCache = resolvedOwnerDictionary;
                eaTask.NameCache = nameDictionary;
                eaTask.StereotypeCache = stereotypeDictionary;
                eaTask.AttributeCache = attributeDictionary;
            }
        }
        #endregion

        private void FixConnectorType()
        {
            // Nothing is changed unless both writers were registered.
            if (_datamanagerMetamodelIdConnector == null || _unifyMetamodelIdConnector == null)
            {
                return;
            }
            // The lower of the two timeouts is raised to the higher. With WritingTimeout 30 and
            // ReadingTimeout 60, WritingTimeout becomes 60; equal values leave both as they are.
            if (_unifyMetamodelIdConnector.WritingTimeout > _datamanagerMetamodelIdConnector.ReadingTimeout)
            {
                _datamanagerMetamodelIdConnector.ReadingTimeout = _unifyMetamodelIdConnector.WritingTimeout;
            }
            else if (_datamanagerMetamodelIdConnector.ReadingTimeout > _unifyMetamodelIdConnector.WritingTimeout)
            {
                _unifyMetamodelIdConnector.WritingTimeout = _datamanagerMetamodelIdConnector.ReadingTimeout;
            }
        }
    }
}
