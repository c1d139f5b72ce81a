using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.ObjectStore;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using MelteBex.WeltaTro.ModelStores;

namespace MelteBex.WeltaTro
{
	public sealed class IntermediateRepository : IIntermediateRepository, IDisposable
	{
#pragma warning disable SA1401
#pragma warning disable SA1602
		/// <inheritdoc />
		public ObjectId EmptyModel => emptyModelCommitEntry.ObjectId;

		/// <inheritdoc />
		public IEnumerable<ObjectId> ProfileOids => profileOids.Keys;
#pragma warning restore SA1401
#pragma warning restore SA1602

		private readonly ConcurrentDictionary<ObjectId, ModelErrors> modelErrors = new();

		/// <summary>
		/// Initializes a new instance of the <see cref="IntermediateRepository"/> class.
		/// </summary>
		/// <param name="scheme">The scheme identifier (e.g. client or pam) that the intermediate repository will/should be used for.<br/>
		/// This allows proper model injection of the adjusted files. This will either be client or pam.</param>
		public IntermediateRepository(string scheme)
		{
			objectStore = new DictionaryObjectStore();
			modelInjections = new List<IModelInjection>();
			profileOids = new ConcurrentDictionary<ObjectId, ObjectId>();
			umlProfileStore = new GlobalProfileStore();

			// The empty model and its commit are stored up front so EmptyModel always resolves
			// through GetObject.
			AddObject(emptyModelEntry);
			AddObject(emptyModelCommitEntry);

			// LostAndFound is only injected for the client scheme, and only while reference data
			// is enabled. ReferenceData is injected for client and pam whatever that setting is.
			if (WeltaTroSettingsManager.IsEnabled(MagicStrings.IsEnabled_ReferenceData, true))
			{
				if (scheme == Schemes.Client)
				{
					ModelInjections.Add(LostAndFound.Instance);
				}
			}

			if (scheme == Schemes.Client || scheme == Schemes.Pam)
			{
				ModelInjections.Add(ReferenceData.Instance);
			}
		}

		/// <inheritdoc />
		public IList<IModelView> GetTechnologyViews()
		{
			return this.ProfileOids.Select(GetView).ToList();
		}

		/// <inheritdoc />
		public ModelErrors GetModelErrors(ObjectId revision)
		{
			return this.modelErrors.TryGetValue(revision, out var modelErrors) ? modelErrors : new ModelErrors();
		}

		/// <inheritdoc />
		public ICollection<IModelInjection> ModelInjections => this.modelInjections;

		/// <inheritdoc />
		public IModelView GetView(ObjectId root, IWriteAdapter writeAdapter)
		{
			return new StaticView(this, writeAdapter, root);
		}

		/// <inheritdoc />
		public IModelView GetView(ObjectId root)
		{
			return this.GetView(root, null);
		}

		/// <inheritdoc />
		public IProfileStore UmlProfileStore => this.umlProfileStore;

		/// <inheritdoc />
		public IIntermediateObject CreateNewObject(MelteBex.WeltaTro.Contracts.MetaInfo metaInfo, Identifier proposedGuid)
		{
			// ReSharper disable once ConstantConditionalAccessQualifier - as the caller is external to WeltaTro, this is still a valid check
			if (metaInfo == null)
			{
				throw new ArgumentNullException(nameof(metaInfo));
			}

#pragma warning disable MIN005 // The type 'System.Guid' is not allowed.
			// When the caller proposes no identifier, a random one is generated.
			var offset = proposedGuid != null
				? proposedGuid
				: (Identifier)Guid.NewGuid().ToString();
#pragma warning restore MIN005 // The type 'System.Guid' is not allowed.

			return new IntermediateObject(metaInfo, offset);
		}

		/// <inheritdoc />
		public void DeleteObject(ObjectId tree)
		{
			this.objectStore.Remove(tree);
		}

		/// <summary>
		/// Recursively select all objects contained at root element. Recursion is implemented non-recursively for the sake of scalability.
		/// </summary>
		private List<Identifier> GetIdentifiersInRoot(Identifier root, IModelView modelView, HashSet<Identifier> visited, ReferenceConstraints outConstraints, ReferenceConstraints inConstraints)
		{
			var queue = new Queue<Identifier>();
			var outputList = new List<Identifier>();
			queue.Enqueue(root);
			while (queue.Count > 0)
			{
				var objectId = queue.Dequeue();
				if (visited.Contains(objectId))
				{
					continue;
				}

				// The visited set is shared across calls, so an identifier reached from an earlier
				// root is not returned again.
				visited.Add(objectId);

				// out-references
				var outReferences = modelView.GetOutReferences(objectId);
				foreach (var reference in outReferences)
				{
					// A reference is followed when it shares at least one flag with the
					// constraints. A constraint value of zero follows none.
					if ((reference.Constraints & outConstraints) == 0)
					{
						continue;
					}

					queue.Enqueue(reference.Target);
				}

				// in-references
				var InReferences = modelView.GetInReferences(objectId);
				foreach (var reference in InReferences)
				{
					if ((reference.Constraints & inConstraints) == 0)
					{
						continue;
					}

					queue.Enqueue(reference.Source);
				}

				outputList.Add(objectId);
			}

			return outputList;
		}

		/// <summary>
		/// Advise the backend of an object change that might have occured outside of the repository flow. <br/>
		/// Simple backend implementations that are directly backed by a data source might even choose to do nothing.<br/>
		/// Backends might use caching and this function will make sure the cached object gets discarded.<br/>
		/// This will most probably happen directly after a SetProperty value.
		/// </summary>
		/// <param name="identifier">The identifier of the changed object.</param>
		public void AdviseObjectChange(Identifier identifier)
		{
			// no backend cache to be cleared
		}

		/// <summary>
		/// Compute the difference between two model views in terms of identifiers.
		/// This will take all the containment objects into account and compute the difference between all containment children.
		/// </summary>
		/// <param name="view1">The first view.</param>
		/// <param name="view2">The second view.</param>
		/// <returns>A hashset of identifiers indicating objects in the first or the second view that don't exist in general, or that are contained in either view but not the other.</returns>
		public HashSet<Identifier> Diff(IModelView view1, IModelView view2)
		{
			return this.Diff(view1, view2, ReferenceConstraints.Containment, ReferenceConstraints.Imported);
		}

		/// <summary>
		/// Compute the difference between two model views in terms of identifiers. This will take all the containment objects into account and compute the difference between all containment children.
		/// </summary>
		/// <param name="view1">The first view.</param>
		/// <param name="view2">The second view.</param>
		/// <param name="outConstraints">The reference constraints to follow for direct children (identifier of the view)</param>
		/// <param name="inConstraints">The reference constraints to follow for indirect children</param>
		/// <returns>A hashset of identifiers indicating objects in the first or the second view that don't exist in general, or that are contained in either view but not the other.</returns>
		public HashSet<Identifier> Diff(IModelView view1, IModelView view2, ReferenceConstraints outConstraints, ReferenceConstraints inConstraints)
		{
			// Starts from the elements that differ structurally. Each one is then widened, in both
			// views, by the references that pass the constraint filters.
			var result = new HashSet<Identifier>(this.GetObjectIds(view1.CurrentRevision, view2.CurrentRevision, false));
			var expandedResult = new HashSet<Identifier>();
			var expandedView2 = new HashSet<Identifier>();

			foreach (var identifier in result)
			{
				if (!expandedResult.Contains(identifier))
				{
					foreach (var newIdentifier in GetIdentifiersInRoot(identifier, view1, expandedResult, outConstraints, inConstraints))
					{
						expandedResult.Add(newIdentifier);
					}
				}

				if (!expandedView2.Contains(identifier))
				{
					foreach (var newIdentifier in GetIdentifiersInRoot(identifier, view2, expandedView2, outConstraints, inConstraints))
					{
						expandedView2.Add(newIdentifier);
					}
				}
			}

			result.UnionWith(expandedResult);
			result.UnionWith(expandedView2);

			// The top-level model identifier is removed from the result when its model is flagged
			// as inaccessible.
			foreach (var oid in new[] { view1.CurrentRevision, view2.CurrentRevision })
			{
				var revisionObject = this.GetObject(oid);

				var modelEntry = revisionObject as ModelEntry;
				var commitEntry = revisionObject as CommitEntry;

				if (commitEntry != null)
				{
					modelEntry = this.GetObject(commitEntry.Object) as ModelEntry;
				}

				if (modelEntry == null)
				{
					continue;
				}

				var isInaccessible = modelEntry.Object.GetProperty(MagicStrings.WeltaTroModule, MagicStrings.UmIsInaccessible);

				if (isInaccessible != null && isInaccessible.Value == MagicStrings.True)
				{
					result.Remove(modelEntry.Object.Identifier);
				}
			}

			return result;
		}

		/// <summary>
		/// Calculates the difference of the two object ids.
		/// Returns a sequence of identifiers, that specifies all differing objects.
		/// </summary>
		/// <param name="from">The first object id.</param>
		/// <param name="to">The second object id.</param>
		/// <param name="skipScenes">Set to true for skipping root nodes differences</param>
		/// <returns>A sequence of identifiers, that specifies all differing objects.</returns>
		private IEnumerable<Identifier> GetObjectIds(ObjectId from, ObjectId to, bool skipScenes = false)
		{
			var fromObject = this.GetObject(from);
			var toObject = this.GetObject(to);

			var newCommit = fromObject as CommitEntry;
			var oldCommit = toObject as CommitEntry;

			if (newCommit != null)
			{
				fromObject = this.GetObject(newCommit.Object);
			}

			if (oldCommit != null)
			{
				toObject = this.GetObject(oldCommit.Object);
			}

			var currentModelRevision = fromObject as ModelEntry;

			var oldModelRevision = toObject as ModelEntry;

			// Both sides resolve to the same stored object, and object ids are content addressed,
			// so nothing can differ below this point.
			if (fromObject != null
				 && toObject != null
				 && fromObject.ObjectId == toObject.ObjectId)
			{
				yield break;
			}

			var alreadyVisited = new HashSet<ObjectId>();
			// When either side is a top-level model (no owner reference), its own identifier is
			// never reported; only its children are compared.
			var consideredSkip = (currentModelRevision != null && currentModelRevision.OwnerReference == null) || (oldModelRevision != null && oldModelRevision.OwnerReference == null);

			var identical =
				currentModelRevision != null
				 && oldModelRevision != null
				 && object.Equals(currentModelRevision.Object, oldModelRevision.Object);

			var sameReferences =
				currentModelRevision != null
				 && oldModelRevision != null
				 && currentModelRevision.References.SequenceEqual(oldModelRevision.References);

			var sameOwnerReferences =
				currentModelRevision != null
				 && oldModelRevision != null
				 && object.Equals(currentModelRevision.OwnerReference, oldModelRevision.OwnerReference);

			if (!consideredSkip
				 && !(identical && sameReferences && (sameOwnerReferences || skipScenes)))
			{
				if (currentModelRevision != null)
				{
					yield return currentModelRevision.Object.Identifier;
				}

				if (oldModelRevision != null)
				{
					yield return oldModelRevision.Object.Identifier;
				}
			}

			var objectsToCompare = new List<Identifier>();
			var diffFromNewToOld = new List<ObjectId>();
			var diffFromOldToNew = new List<ObjectId>();

			if (currentModelRevision == null && oldModelRevision == null)
			{
				// nothing to compare
			}
			else if (currentModelRevision == null)
			{
				diffFromOldToNew = oldModelRevision.Objects.ToList();
			}
			else if (oldModelRevision == null)
			{
				diffFromNewToOld = currentModelRevision.Objects.ToList();
			}
			else
			{
				diffFromNewToOld =
					currentModelRevision.Objects.Except(oldModelRevision.Objects).ToList();
				diffFromOldToNew =
					oldModelRevision.Objects.Except(currentModelRevision.Objects).ToList();
			}

			foreach (var cObject in diffFromNewToOld)
			{
				var diffNewElement = this.GetObject(cObject) as ModelEntry;

				var diffNewIdentifier = diffNewElement != null
					 ? diffNewElement.Object.Identifier
					 : null;

				// Entries that were added and removed under the same identifier are treated as one
				// modified element and compared recursively. This is quadratic in the number of
				// changed children.
				foreach (var diffOldObject in diffFromOldToNew)
				{
					var diffOldElement = this.GetObject(diffOldObject) as ModelEntry;
					var diffOldIdentifier = diffOldElement != null
						 ? diffOldElement.Object.Identifier
						 : null;

					if (diffNewIdentifier != diffOldIdentifier)
					{
						continue;
					}

					alreadyVisited.Add(cObject);
					alreadyVisited.Add(diffOldObject);

					objectsToCompare.AddRange(this.GetObjectIds(cObject, diffOldObject, consideredSkip));
				}
			}

			// Everything not paired above exists on one side only, so it is reported together with
			// its whole subtree.
			foreach (var cObject in Enumerable.Except(Enumerable.Concat(diffFromNewToOld, diffFromOldToNew), alreadyVisited))
			{
				var thisElement = this.GetObject(cObject) as ModelEntry;

				if (thisElement != null)
				{
					yield return thisElement.Object.Identifier;
				}

				foreach (var iObject in this.GetChildren(cObject))
				{
					yield return iObject;
				}
			}

			foreach (var identifier in objectsToCompare)
			{
				yield return identifier;
			}
		}

		/// <summary>
		/// Returns a sequence of all model entry children of an object entry.
		/// </summary>
		/// <param name="id">The id of the object entry, whose children should be returned.</param>
		/// <returns>A sequence of all model entry children of an object entry.</returns>
		private IEnumerable<Identifier> GetChildren(ObjectId id)
		{
			var queue = new Queue<ObjectId>();
			queue.Enqueue(id);

			while (queue.Count > 0)
			{
				var objectEntry = this.GetObject(queue.Dequeue()) as ModelEntry;

				if (objectEntry == null)
					continue;

				var objects = objectEntry.Objects;

				foreach (var index in objects)
				{
					queue.Enqueue(index);
				}

				yield return objectEntry.Object.Identifier;
			}
		}

		/// <inheritdoc />
		public ISet<Identifier> Save(ObjectId from, ObjectId to, IWriteAdapter writeAdapter, SaveOptions options)
		{
			// ReSharper disable once ConstantConditionalAccessQualifier
			if (writeAdapter == null)
			{
				throw new ArgumentNullException(nameof(writeAdapter), "The value of writeAdapter cannot be null.");
			}

			return writeAdapter.Save(this, from, to, options);
		}

		/// <inheritdoc />
		public Task<ISet<Identifier>> SaveAsync(ObjectId from, ObjectId to, IAsyncWriteAdapter writeAdapter, SaveOptions options)
		{
			if (writeAdapter == null)
			{
				throw new ArgumentNullException(nameof(writeAdapter), "The value of writeAdapter cannot be null.");
			}

			return writeAdapter.SaveAsync(this, from, to, options);
		}

		/// <inheritdoc />
		public void Clear()
		{
		}

		/// <inheritdoc />
		public void InitializeTechnologyViews()
		{
			this.ReadProfiles();
		}

		private BufferBlock<IIntermediateElement> ReadProfiles()
		{
			var profilesBufferBlock = new BufferBlock<IIntermediateElement>();

			// all existing ones
			var internalStructureElements = this.GetInternalStructureElements().ToList();

			foreach (var element in internalStructureElements)
			{
				profilesBufferBlock.Post(element);
			}

			// complete
			profilesBufferBlock.Complete();

			// The profiles are stored as their own commit, and its id is recorded in profileOids,
			// which backs GetTechnologyViews.
			var profileOid = InternalRead(this.objectStore, profilesBufferBlock, this.UmlProfileStore.Metadata, ReadOptions.Default, 0, out var profileApproxIntermediateSize);

			// The first block was drained by InternalRead, so a fresh block with the same elements
			// is handed back for the model read to take in again.
			profilesBufferBlock = new();

			foreach (var element in internalStructureElements)
			{
				profilesBufferBlock.Post(element);
			}

			profilesBufferBlock.Complete();

			this.profileOids.TryAdd(profileOid, profileOid);

			return profilesBufferBlock;
		}

		/// <inheritdoc />
		public ObjectId Read(IModelReader modelReader)
		{
			return this.Read(modelReader, ReadOptions.Default);
		}

		/// <inheritdoc />
		public ObjectId Read(IModelReader modelReader, ReadOptions options)
		{
			// ReSharper disable once ConstantConditionalAccessQualifier - as the caller is external to WeltaTro, this is still a valid check
			if (modelReader == null)
			{
				throw new ArgumentNullException(nameof(modelReader), "The value of modelReader cannot be null.");
			}

			var profileBufferBlock = new BufferBlock<IIntermediateElement>();

			// Bare mode skips profiles and injections. The empty blocks are still completed so the
			// WhenAll below can finish.
			if (!options.BareMode)
			{
				profileBufferBlock = this.ReadProfiles();
				modelReader.Profiles = this.GetTechnologyViews();
			}
			else
			{
				profileBufferBlock.Complete();
			}

			var approxIntermediateSize = modelReader.ApproximateElementCount;

			var revision = new ReadOptions();
			revision.CombineWith(options, approxIntermediateSize);

			var reader = modelReader.CachedElementsFlow(revision);

			var combinedProfileBlock = new BufferBlock<IIntermediateElement>();

			// pre-process objects from injectables, isSaved = false, not in internal structure => model
			if (!options.BareMode)
			{
				foreach (var injection in this.ModelInjections)
				{
					foreach (var element in injection.Elements.OfType<IIntermediateObject>())
					{
						var objects = modelReader.CachedElements(element.Identifier);

						foreach (var foundElement in objects)
						{
							combinedProfileBlock.Post(foundElement);
						}
					}
				}

				// pre-process objects from injectables, isSaved = true
				foreach (var injection in this.ModelInjections)
				{
					foreach (var element in injection.Elements)
					{
						if (!(element is IIntermediateObject intermediateObject) || modelReader.GetObject(intermediateObject.Identifier) == null)
						{
							combinedProfileBlock.Post(element);
						}
					}
				}

				// Last but not least
				combinedProfileBlock.Complete();
			}
			else
			{
				combinedProfileBlock.Complete();
			}

			// The bounded capacity gives back-pressure: producers wait while InternalRead is
			// behind, which limits how many elements sit in memory.
			var processingPipeline = new BufferBlock<IIntermediateElement>(new DataflowBlockOptions { BoundedCapacity = 10000 });

			profileBufferBlock.LinkTo(processingPipeline);
			combinedProfileBlock.LinkTo(processingPipeline);
			reader.LinkTo(processingPipeline);

			var completionTasks = new[]
			{
				profileBufferBlock.Completion,
				combinedProfileBlock.Completion,
				reader.Completion
			};

			var readTask = Task.WhenAll(completionTasks);

			// The bounded pipeline completes only after all three sources have completed.
			// InternalRead waits on that completion, so a source that never completes would block
			// Read.
			readTask.ContinueWith(t =>
			{
				if (t.IsFaulted)
				{
					((IDataflowBlock)processingPipeline).Fault(t.Exception);
				}
				else
				{
					processingPipeline.Complete();
				}
			});

			ObjectId id;
			long approxModelSize;
			try
			{
				id = InternalRead(this.objectStore, processingPipeline, modelReader.Metadata ?? ModelMetadata.Empty, options, approxIntermediateSize, out approxModelSize);
			}
			catch (AggregateException) when (reader.Completion.IsFaulted)
			{
				// The reader's own error reaches the caller, not the wrapped pipeline fault.
				reader.Completion.GetAwaiter().GetResult();
				throw;
			}
			reader.Completion.GetAwaiter().GetResult();

			var errors = modelReader.GetModelErrors();
			// TryAdd keeps the first value for a key, so when both calls use the same id, the
			// profile store errors are not recorded.
			this.modelErrors.TryAdd(id, errors);
			this.modelErrors.TryAdd(id, this.UmlProfileStore.GetModelErrors());

			if (errors.Count > 0)
			{
				logger.LogDebug("Saved {objectid}", id);
				logger.LogDebug(errors.GetReadableString());
			}

			metadataLogger.LogInformation("Saved {objectid} from {source} | Approximated {approxIntermediateSize} intermediate data", id.ToString(), modelReader.Metadata?.Source ?? "unknown", approxModelSize);

			return id;
		}

		/// <summary>
		/// Writes an ordered sequence of elements to the database.
		/// </summary>
		/// <param name="store">The resulting store that data is written into.</param>
		/// <param name="source">The sequence of elements that should be written to the database.</param>
		/// <param name="modelMetadata">The model metadata that should be attached to the generated commit.</param>
		/// <param name="revision"></param>
		/// <returns>Returns the revision identifier of the generated commit.</returns>
		private static ObjectId InternalRead(IObjectStore store, ISourceBlock<IIntermediateElement> source, ModelMetadata modelMetadata, ReadOptions revision, long approxElementCount, out long approxModelSize)
		{
			var containmentReferences = new HashSet<IntermediateReference>();
			var referencesBySource = new Dictionary<Identifier, ReferenceInfo>();
			var objectsInStructure = new HashSet<IIntermediateObject>();
			var objectIdentifiers = new HashSet<Identifier>();
			long progress = 0;
			long elementCount = 0;

			var actionBlock = new ActionBlock<IIntermediateElement>(
				element =>
				{
					switch (element)
					{
						case IntermediateObject intermediateObject:
						{
							objectsInStructure.Add(intermediateObject);

							// Progress runs over two phases, collecting and then resolving, each
							// counted once per object. Halving the count keeps the reported value
							// near the element count: with 400 objects, collection ends near 200
							// and resolution brings it to about 400.
							revision.ReportProgress(Interlocked.Increment(ref progress) / 2, approxElementCount);

							objectIdentifiers.Add(intermediateObject.Identifier);

							break;
						}

						case IntermediateReference intermediateReference:
						{
							// References that have an empty target are dropped here, so they never
							// add to containment or to the reference lists.
							if (intermediateReference.Target != Identifier.Empty)
							{
								if (intermediateReference.GroupName == Consts.IN_OUT_REF_NAME)
								{
									containmentReferences.Add(intermediateReference);
								}

								if (!referencesBySource.TryGetValue(intermediateReference.Source, out var references))
								{
									references = new ReferenceInfo();
									referencesBySource[intermediateReference.Source] = references;
								}

								if (intermediateReference.GroupName == Consts.IN_OUT_REF_NAME)
								{
									references.Containment = intermediateReference;
								}
								else
								{
									references.References.Add(intermediateReference);
								}
							}

							break;
						}
					}

					Interlocked.Increment(ref elementCount);
				},
				new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = 1 });

			source.LinkTo(actionBlock, new DataflowLinkOptions { PropagateCompletion = true });

			actionBlock.Completion.Wait();

			approxModelSize = elementCount;

			var resolved = new HashSet<Identifier>();
			// Children are keyed by the container (the reference target), and only sources read as
			// objects are counted. Without that filter, a child with no entry in ObjectIds would
			// block its parent forever.
			var children = containmentReferences
				.Where(reference => objectIdentifiers.Contains(reference.Source))
				.ToLookup(reference => reference.Target, reference => reference.Source);
			var objectIdsByIdentifier = new Dictionary<Identifier, ObjectId>(objectIdentifiers.Count);
			var rootObjectIds = new SortedSet<ObjectId>();

			var context = new ResolutionContext
			{
				Store = store,
				Identifiers = objectIdentifiers,
				References = referencesBySource,
				Children = children,
				RootObjectIds = rootObjectIds,
				ObjectIds = objectIdsByIdentifier,
			};

			// Repeats in rounds: each round takes the objects whose containment children are all
			// resolved, so every leaf goes first and parents follow. Because a parent's entry
			// embeds its children's object ids, a child must be in the store before its parent.
			while (objectsInStructure.Any())
			{
				var objectsWithInternalReferences = new HashSet<IIntermediateObject>(objectsInStructure.Where(obj => resolved.IsSupersetOf(children[obj.Identifier])));

				// No object was ready in this round, so the remaining objects have containment
				// children that never resolve, as in a containment cycle. The loop stops instead
				// of spinning, and the objects left over do not appear in the commit.
				if (objectsWithInternalReferences.Count == 0)
				{
					logger.LogCritical("Reference resolution loop... please report this to support@meltebex.com");

					foreach (var obj in objectsInStructure)
					{
						logger.LogError("This object was left in the resolution pool: {object} with references {references}", obj, string.Join(", ", containmentReferences.Where(reference => reference.Source == obj.Identifier)));
					}

					break;
				}

				foreach (var obj in objectsWithInternalReferences)
				{
					revision.ReportProgress(Interlocked.Increment(ref progress) / 2, approxElementCount);

					ResolveObject(context, obj);

					resolved.Add(obj.Identifier);

					objectsInStructure.Remove(obj);
				}
			}

			var objectIds = new List<ObjectId>();
			var compositionalOwnerReferenceId = GuidGenerator.GetGuid("WeltaTro", "INTERNAL");

			foreach (var objectId in rootObjectIds)
			{
				var rootEntry = store.Get(objectId) as ModelEntry;

				if (rootEntry == null)
				{
					throw new ApplicationException(string.Format("Object with id {0} should exist, but could not find it in the cache", objectId));
				}

				// Each root gets an owner reference to the synthetic model object, so every entry
				// in the commit ends up with an owner. In GetObjectIds an entry with no owner
				// reference is treated as a top-level model.
				var ownedRootEntry = rootEntry.WithOwnerReference(new IntermediateReference(rootEntry.Object.Identifier, (Identifier)compositionalOwnerReferenceId, Consts.IN_OUT_REF_NAME));

				store.Add(ownedRootEntry);

				objectIds.Add(ownedRootEntry.ObjectId);
			}

			IIntermediateObject modelIntermediateObject = new IntermediateObject(new MetaInfo(), (Identifier)compositionalOwnerReferenceId);
			modelIntermediateObject = modelIntermediateObject.AddOrUpdateProperty("WeltaTro", "pamui-Type", "ModelEntry");

			// Sorting root ids makes the commit entry independent of the order in which roots were
			// resolved, so the same input yields the same commit object id.
			var newCommitElement = new ModelEntry(modelIntermediateObject, objectIds.OrderBy(x => x).ToArray(), new List<IntermediateReference>());

			var refToNewCommitElement = new CommitEntry(newCommitElement.ObjectId, modelMetadata);

			store.Add(newCommitElement);

			store.Add(refToNewCommitElement);

			revision.ReportProgress(approxElementCount, approxElementCount);

			return refToNewCommitElement.ObjectId;
		}

		/// <summary>
		/// Creates the model entry of an object whose children are all resolved and registers it in the store.
		/// </summary>
		private static void ResolveObject(ResolutionContext context, IIntermediateObject intermediateObject)
		{
			var childIdentifiers = context.Children[intermediateObject.Identifier];
			var childObjectIds = new List<ObjectId>();

			foreach (var child in childIdentifiers)
			{
				childObjectIds.Add(context.ObjectIds[child]);
			}

			if (!context.References.TryGetValue(intermediateObject.Identifier, out var references))
			{
				references = ReferenceInfo.Empty;
			}

			var containment = references.Containment;

			var modelEntry = new ModelEntry(intermediateObject, childObjectIds.ToArray(), containment, references.References.ToArray());

			context.ObjectIds[intermediateObject.Identifier] = modelEntry.ObjectId;

			context.Store.Add(modelEntry);

			// An object whose container is missing or was not read in this run becomes a root of
			// the commit.
			if (containment == null || !context.Identifiers.Contains(containment.Target))
			{
				context.RootObjectIds.Add(modelEntry.ObjectId);
			}
		}

		private class ReferenceInfo
		{
			public IntermediateReference Containment { get; set; }
			public HashSet<IntermediateReference> References { get; } = new();
			public static ReferenceInfo Empty { get; } = new();
		}

		private class ResolutionContext
		{
			public IObjectStore Store { get; set; }
			public ILookup<Identifier, Identifier> Children { get; set; }
			public Dictionary<Identifier, ObjectId> ObjectIds { get; set; }
			public Dictionary<Identifier, ReferenceInfo> References { get; set; }
			public HashSet<Identifier> Identifiers { get; set; }
			public SortedSet<ObjectId> RootObjectIds { get; set; }
		}

		/// <inheritdoc />
		public IObject GetObject(ObjectId id)
		{
			return objectStore.Get(id);
		}

		/// <inheritdoc />
		public void AddObject(IObject tree)
		{
			this.objectStore.Add(tree);
		}

		/// <summary>
		/// Private fields.
		/// </summary>
#pragma warning disable SA1401
		private IProfileStore umlProfileStore;
		private readonly IObjectStore objectStore;
		private readonly ConcurrentDictionary<ObjectId, ObjectId> profileOids;
		static private readonly ModelEntry emptyModelEntry = new(new IntermediateObject(new MetaInfo(), (Identifier)MagicStrings.EmptyModelId));
		static private readonly CommitEntry emptyModelCommitEntry = new(emptyModelEntry.ObjectId, ModelMetadata.Empty, Array.Empty<ObjectId>());
		static readonly private ILogger logger = LogManager.CreateLogger<IntermediateRepository>();
		static readonly private ILogger metadataLogger = LogManager.CreateLogger("MetadataLogger");
		private readonly ICollection<IModelInjection> modelInjections;
#pragma warning restore SA1401
		private bool disposedValue;

		private void Dispose(bool disposing)
		{
			if (!this.disposedValue)
			{
				this.disposedValue = true;
			}
		}

		/// <summary>
		/// Disposes the repository.
		/// </summary>
		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			this.Dispose(true);
		}

		/// <summary>
		/// Gets all internal structure elements of the profile store, starting with the technology root.
		/// </summary>
		private IEnumerable<IIntermediateElement> GetInternalStructureElements()
		{
			// An empty profile store yields nothing, so the root technology object is not emitted
			// either.
			if (this.umlProfileStore.IsEmpty)
			{
				yield break;
			}

			yield return MDGTechnology.Instance.RootObject;

			foreach (var element in this.umlProfileStore.CachedElements())
			{
				// Top-level UML packages are placed under the technology root by a synthesized
				// containment reference.
				if (element is IIntermediateObject intermediateObject && intermediateObject.GetUmlType() == AllUmlTypes.Package)
				{
					yield return new IntermediateReference(intermediateObject.Identifier, MDGTechnology.Instance.Root, Consts.IN_OUT_REF_NAME);
				}

				yield return element;
			}
		}
#pragma warning restore SA1202
	}
}
