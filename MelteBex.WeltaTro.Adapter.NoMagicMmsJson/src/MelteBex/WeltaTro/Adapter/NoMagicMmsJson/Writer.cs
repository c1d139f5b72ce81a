/*
 * Serializes the changes between two model versions of a repository as indented JSON to a stream.
 * Save diffs the views at two object ids and hands the diff, with this writer, to a
 * TransactionCoordinator. WriteTasks receives write tasks and a source view and splits off
 * deletions. When a prior model exists, it also pulls in missing owner elements before writing.
 * The output is one object with an "elements" array, preceded by a "removed" array of deleted ids
 * only when the starting model is not empty. WriteElements emits elements in owner-before-child
 * rounds, and WriteEntity nests referenced elements inline, using a shared nesting set to stop at
 * cycles.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NLog;
using MelteBex.WeltaTro.Adapter.NoMagicMmsJson.TransactionBuilder;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ModelViews;
using System;
using System.IO;

namespace MelteBex.WeltaTro.Adapter.NoMagicMmsJson
{
    public class Writer : IWriteAdapter
    {
        private static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Passed unchanged to each TransactionCoordinator that Save creates.
        /// </summary>
        private readonly Func<IModelReader, IModelReader> _opposingConverterFactory;
        /// <summary>
        /// Set by WriteTasks before anything is written. AddContainedObjects and WriteEntity read
        /// elements, owners and properties from it, so they depend on WriteTasks having run first.
        /// </summary>
        private IModelReader _sourceView;
        private readonly Identifier _sourceRootIdentifier;
        /// <summary>
        /// Closed at the end of a WriteTasks call that writes output, so the stream belongs to this
        /// instance and serves a single write.
        /// </summary>
        private StreamWriter _writer;
        // Elements being written on the current nesting chain, so a reference back to one of them
        // is not nested again.
        private readonly HashSet<Identifier> _nesting = new HashSet<Identifier>();

        /// <summary>
        /// True when Save started from a model other than the repository's empty model. It selects
        /// the output format with a "removed" list and turns on the owner completion step.
        /// </summary>
        internal bool HasPriorModel { get; private set; }

        public Writer(Identifier rootIdentifier, string dataPath, Func<IModelReader, IModelReader> converterFactory)
        {
            _sourceRootIdentifier = rootIdentifier;
            // StreamWriter opens the file at dataPath, creating it or overwriting existing
            // content.
            _writer = new StreamWriter(dataPath);
            _opposingConverterFactory = converterFactory;
        }

        public Writer(Identifier rootIdentifier, StreamWriter streamWriter, Func<IModelReader, IModelReader> converterFactory)
        {
            _sourceRootIdentifier = rootIdentifier;
            // The caller's stream writer is closed by this class after writing.
            _writer = streamWriter;
            _opposingConverterFactory = converterFactory;
        }

        public ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
        {
            // Identical versions have no changes, so nothing is written and the stream stays open.
            if (from == to)
            {
                return new HashSet<Identifier>();
            }

            HasPriorModel = (from != repository.EmptyModel);

            ReadOnlySelectiveView sourceView = new ReadOnlySelectiveView(repository, from, ReferenceConstraints.Owned | ReferenceConstraints.Shallow);
            ReadOnlySelectiveView opposingView = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.Owned | ReferenceConstraints.Shallow); //not a diff model view, because a diff always contains parent id and would be quoted 

            var diff = repository.Diff(sourceView, opposingView, ReferenceConstraints.Unordered, ReferenceConstraints.Shallow);

            var coordinator = new TransactionCoordinator(sourceView, opposingView, _opposingConverterFactory, this);

            return coordinator.Write(diff, options);
        }

        internal void WriteTasks(IEnumerable<IWriteTask> tasks, SaveOptions options, IModelReader sourceView)
        {
            _sourceView = sourceView;
            // Non-delete tasks are kept as whole tasks in a set, while deletions are reduced to
            // their id strings for the "removed" array.
            var otherIds = new HashSet<IWriteTask>(tasks.Where(t => t.CommandType != TaskType.Delete));
            var additionalTasks = tasks.Where(t => t.CommandType == TaskType.Delete).Select(t => t.IntermediateObjectGuid.Id).ToList();
            // Without a prior model the deletions are dropped: they are neither counted nor
            // written.
            if (HasPriorModel)
            {
                _logger.Info("Writing model ({0})", otherIds.Count + additionalTasks.Count);
                // Returning here leaves the stream unwritten and still open.
                if (otherIds.Count == 0 && additionalTasks.Count == 0)
                {
                    return;
                }
                //Additional elements that were in all-Tasks but not in diff (e.g. elementOwnership not set explicitly)
                HashSet<Identifier> ids = new HashSet<Identifier>(otherIds.Select(t => t.IntermediateObjectGuid));
                HashSet<ElementWriteTask> additions = new HashSet<ElementWriteTask>();

                // Iterates the original set and collects additions separately, merging them after
                // the loop because the set cannot change while it is enumerated.
                foreach (var task in otherIds)
                {
                    AddContainedObjects(task, ids, additions);
                }

                otherIds.UnionWith(additions);
            }
            else
            {
                _logger.Info("Writing model ({0})", otherIds.Count);
                if (otherIds.Count == 0)
                {
                    return;
                }
            }
            // Disposing the JsonTextWriter at the end of this block flushes it and, by the
            // Json.NET default, also closes the underlying stream writer.
            using (JsonTextWriter jsonWriter = new JsonTextWriter(_writer))
            {
                jsonWriter.Formatting = Formatting.Indented;
                // With a prior model the output is {"removed": [ids], "elements": [...]}; without
                // one it is {"elements": [...]}.
                if (HasPriorModel)
                {
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("removed");
                    jsonWriter.WriteStartArray();
                    foreach (var deletion in additionalTasks)
                    {
                        jsonWriter.WriteValue(deletion);
                    }
                    jsonWriter.WriteEndArray();
                    jsonWriter.WritePropertyName("elements");
                    jsonWriter.WriteStartArray();
                }
                else
                {
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("elements");
                    jsonWriter.WriteStartArray();
                }
                WriteElements(jsonWriter, otherIds, options);
                jsonWriter.WriteEndArray();
                jsonWriter.WriteEndObject();
            }
            _writer.Close();
        }

        private void AddContainedObjects(IWriteTask task, HashSet<Identifier> ids, HashSet<ElementWriteTask> additions)
        {
            // Only the first reference in the elementOwnership group counts as the owner, and a
            // task without one ends the climb.
            var intermediateReferences = task.IntermediateReferences.FirstOrDefault(reference => reference.GroupName.Equals("elementOwnership"))?.Target;
            if (intermediateReferences is not { })
            {
                return;
            }
            // ids.Add returns false for an owner already present, which stops the recursion at the
            // first owner that has a task or was added before. For A owned by B owned by C with
            // only A in the tasks, B and C are added as Create tasks.
            if (ids.Add(intermediateReferences))
            {
                //not contained in tasks, we have to copy it manually
                var elements = _sourceView.GetElements(intermediateReferences);
                // The owner's object entry and its references come from the source view, and its
                // own owner is read from its elementOwnership reference.
                var elementObject = elements.OfType<IIntermediateObject>().FirstOrDefault();
                var referencedGuids = elements.OfType<IntermediateReference>().ToList();
                var writeTask = new ElementWriteTask(TaskType.Create,
                                                     intermediateReferences,
                                                     elementObject.MetaInfo, elementObject,
                                                     referencedGuids,
                                                     referencedGuids.Where(reference => reference.GroupName == "elementOwnership").FirstOrDefault()?.Target);
                additions.Add(writeTask);

                // Recurses on the new task to climb to the next owner in the chain.
                AddContainedObjects(writeTask, ids, additions);

            }
        }

        private void WriteElements(JsonTextWriter jsonWriter, HashSet<IWriteTask> tasksForThisAdapter, SaveOptions saveOptions)
        {
            bool atLeastOneWritten;
            var alreadyWritten = new HashSet<Identifier>();
            // Holds the ids of tasks not yet handled; a task is ready only when its owner is no
            // longer in this set.
            HashSet<Identifier> missingElementsCache = new HashSet<Identifier>(tasksForThisAdapter.Select(task => task.IntermediateObjectGuid));
            _logger.Info("Writing {0} elements", tasksForThisAdapter.Count);
            while (tasksForThisAdapter.Any())
            {
                // A task is ready when its owner is not pending, or when it has no
                // elementOwnership reference and the lookup is for null. With B owning A, round
                // one writes B and round two writes A, so owners appear before their children.
                var remaining = tasksForThisAdapter.Where(task => !missingElementsCache.Contains(task.IntermediateReferences.FirstOrDefault(reference => reference.GroupName.Equals("elementOwnership"))?.Target)).ToList();
                _logger.Debug("Writing {0} elements in this round", remaining.Count);
                atLeastOneWritten = false;
                foreach (var task in remaining)
                {
                    atLeastOneWritten = true;
                    // Elements already emitted nested inside another element are skipped here but
                    // still removed below.
                    if (!alreadyWritten.Contains(task.IntermediateObjectGuid))
                    {
                        WriteEntity(jsonWriter, task.MetaInfo.GetInfoTag("type"), task.IntermediateObjectGuid, task.IntermediateObjectOwnerGuid, task.GetIntermediateProperties(), alreadyWritten);
                    }
                    tasksForThisAdapter.Remove(task);
                    missingElementsCache.Remove(task.IntermediateObjectGuid);
                }
                // No ready task means every remaining task waits on an owner that is itself
                // pending, such as an ownership cycle, so the loop stops with an exception instead
                // of repeating forever.
                if (!atLeastOneWritten)
                {
                    throw new Exception("Reference target missing!");
                }
            }
        }

        private void WriteEntity(JsonTextWriter jsonWriter, string type, Identifier id, Identifier ownerId, IEnumerable<IntermediateProperty> properties, HashSet<Identifier> alreadyWritten)
        {
            _logger.Trace("Writing element {0}, id={1}", type, id);
            // The id stays in _nesting until this element's object is closed, marking it as an
            // ancestor for every nested write below it.
            _nesting.Add(id);
            jsonWriter.WriteStartObject();
            jsonWriter.WritePropertyName("type");
            jsonWriter.WriteValue(type);
            jsonWriter.WritePropertyName("id");
            jsonWriter.WriteValue(id.Id);
            jsonWriter.WritePropertyName("ownerId");
            // An element without an owner gets a JSON null ownerId.
            jsonWriter.WriteValue(ownerId is not null ? ownerId.Id : null);
            foreach (var property in properties)
            {
                // Null or empty values are omitted together with their property name.
                if (!string.IsNullOrEmpty(property.Value))
                {
                    jsonWriter.WritePropertyName(property.Name);
                    FieldType fieldType = GetPropertyType(type, property.Name);
                    switch (fieldType)
                    {
                        case FieldType.ObjectArray:
                        case FieldType.Object:
                            // Reference values are comma separated ids, and empty entries such as
                            // the middle one in "a,,b" are dropped.
                            string[] ids = property.Value.Split(',', StringSplitOptions.RemoveEmptyEntries);
                            if (fieldType == FieldType.ObjectArray)
                            {
                                jsonWriter.WriteStartArray();
                            }
                            foreach (var element in ids)
                            {
                                // Recording the id here lets WriteElements skip the task of an
                                // element that was nested or referenced inside another one.
                                alreadyWritten.Add(element);
                                IIntermediateObject referencedIntermediateObject = _sourceView.GetObject(element);
                                if (referencedIntermediateObject is not null && _nesting.Contains(element))
                                {
                                    // An element being written further up this nesting chain is
                                    // referenced by its id instead of being nested again.
                                    jsonWriter.WriteValue(element);
                                }
                                else if (referencedIntermediateObject is not null)
                                {
                                    // Nests the full referenced element, with its owner taken from
                                    // the source view and its stored property bag, by recursing
                                    // through this method.
                                    WriteEntity(jsonWriter, referencedIntermediateObject.MetaInfo.GetInfoTag("type"), element, _sourceView.GetOwner(element), referencedIntermediateObject.PropertyBag, alreadyWritten);
                                }
                                else if (fieldType == FieldType.Object)
                                {
                                    // An unresolved single reference keeps the whole raw value,
                                    // for example "x,y" when x is not found. Unresolved ids in an
                                    // array are left out.
                                    jsonWriter.WriteValue(property.Value);
                                }
                                if (fieldType == FieldType.Object)
                                {
                                    // A single reference uses only its first id.
                                    break;
                                }
                            }
                            if (fieldType == FieldType.ObjectArray)
                            {
                                jsonWriter.WriteEndArray();
                            }
                            break;
                        case FieldType.StringArray:
                            jsonWriter.WriteStartArray();
                            // Id lists are written as plain strings without looking the elements
                            // up.
                            foreach (var element in property.Value.Split(',', StringSplitOptions.RemoveEmptyEntries))
                            {
                                jsonWriter.WriteValue(element);
                            }
                            jsonWriter.WriteEndArray();
                            break;
                        case FieldType.String:
                            jsonWriter.WriteValue(property.Value);
                            break;
                        default:
                            _logger.Warn("Invalid field type: " + fieldType.ToString());
                            break;
                    }

                }
            }
            jsonWriter.WriteEndObject();
            // Removing the id afterwards limits the cycle check to ancestors, so a sibling branch
            // can nest the same element again.
            _nesting.Remove(id);
        }

        enum FieldType
        {
            Object,
            ObjectArray,
            StringArray,
            String
        }

        private static FieldType GetPropertyType(string type, string name)
        {
            // Checked before the name table, so any name ending in "Ids", such as "MemberIds", is
            // a string list.
            if (name.EndsWith("Ids"))
            {
                return FieldType.StringArray;
            }
            switch (name)
            {
                case "FromPath":
                case "ToPath":
                    return FieldType.ObjectArray;
                case "Ref":
                case "Uri":
                case "Type":
                case "Source":
                case "Target":
                case "Header":
                case "Content":
                case "Attachment":
                case "Qualifiers":
                case "Annotations":
                case "MetaProperty":
                case "InterfaceRealizationRealization":
                case "InitialNameOfElement":
                    return FieldType.Object;
                // Value depends on the element type: a list of references for Slot, one reference
                // for Property, and plain text otherwise.
                case "Value":
                    //Individual sorting for properties
                    switch (type)
                    {
                        case "Slot":
                            return FieldType.ObjectArray;
                        case "Property":
                            return FieldType.Object;
                        default:
                            return FieldType.String;
                    }
                default:
                    return FieldType.String;
            }
        }
    }
}
