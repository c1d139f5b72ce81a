/*
 * Computes a three-way diff between the Base, Left and Right models of a diff context and stores
 * the result in the context's diff entries. Diff drives GetDiffEntries. That method first gathers
 * candidate identifiers from each branch repository's Diff across four branch pairings, narrowed
 * by view filters. It then runs GenerateDiffEntries per pairing, where the private Diff applies
 * the context's diff rules to one element pair. A repeated pass marks unchanged entries
 * SubElementModified when related elements changed or were removed, until a pass marks nothing.
 * Finally DriveBase folds the per-pairing items and the branch variant ids of each identifier into
 * one DiffEntry, while ElementsHandled and progress reports track the work.
 */
#region Usings

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;
using IFacade = MelteBex.DataModels.WeltaTro.MetaData.Facade.IFacade;

#endregion

namespace AlraNex.DiffAndMerge.Implementation.Internal.Diff
{
	/// <summary>
	///     Implementation of a tiny wrapper their native <see cref="DiffService" />.
	/// </summary>
	public sealed partial class DiffManager : IDiffService
	{
		#region Constructors

		private readonly ILogger logger;
		private readonly ILogger logOperation;
		private readonly ILogger logPerformance;

		/// <summary>
		/// The general logger uses MergeManager's category; the other two write to the named
		/// "SystemLogger" and "PerformanceLogger" categories, the latter receiving one
		/// "Diff,&lt;milliseconds&gt;" line per run.
		/// </summary>
		private DiffManager(ILoggerFactory loggerFactory) {
			this.logger = loggerFactory.CreateLogger<MergeManager>();
			this.logOperation = loggerFactory.CreateLogger("SystemLogger");
			this.logPerformance = loggerFactory.CreateLogger("PerformanceLogger");
		}

		#endregion

		/// <summary>
		///     Creates a new <see cref="DiffManager" /> and returns it.
		/// </summary>
		/// <returns>The new <see cref="DiffManager" /> instance.</returns>
		public static DiffManager GetInstance(ILoggerFactory loggerFactory) {
			// Each call builds a fresh instance; nothing is shared between instances beyond the
			// logger factory passed in.
			return new DiffManager(loggerFactory);
		}

		#region IDiffService Members

		/// <inheritdoc />
		public void Diff(IDiffContext context, IProgress<DiffAndMergeProgress>? progress) {
			// On any exception the error is recorded in context.Information, a failure progress
			// report is sent and the exception is rethrown, so the success report at the end runs
			// only when the diff completed.
			try {
				var stopWatch = Stopwatch.StartNew();

				logger.LogInformation("Starting diff on {0} potential elements.", context.ElementCount);
				context.CurrentInfo = "Creating Diff.";
				context.ElementsHandled = 0;
				// Left | Right selects the branches whose entries the relation pass in
				// GetDiffEntries inspects and may mark SubElementModified.
				var diffEntries = GetDiffEntries(context, Branch.Left | Branch.Right, progress);

				// Replacing rather than adding keeps entries from an earlier run on the same
				// context out of the result.
				context.DiffEntries.Clear();
				context.DiffEntries.UnionWith(diffEntries);

				// Write Information that no Elements could be loaded
				if (diffEntries.Count <= 0) {
					// The warning is attached to the Base model data, and the run still ends with
					// a success report.
					context.Information.Add(new InformationEntry(InformationState.Warning, "No Elements.",
						context.ModelDataCollection[Branch.Base],
						"No Elements found. Empty Model used or invalid data provided."));
				}

				logPerformance.LogInformation("Diff,{0}", stopWatch.ElapsedMilliseconds);
			} catch (Exception e) {
				context.Information.Add(new InformationEntry(InformationState.Error, "Unexpected Error", e.ToString(), e));
				logger.LogError(e, "Unexpected error happened in Diff.");
				context.ReportProgress(progress, false, false, true);
				throw;
			}

			// Each entry covers one identifier across all pairings, and entries are kept even when
			// every pairing is Identical, so this counts entries rather than real differences.
			logOperation.LogInformation("Processed {0} diff entries (actual number of differences might be lower).",
				context.DiffEntries.Count);
			context.CurrentInfo = "Diff Finished.";
			context.ReportProgress(progress, true, false, false);
		}

		#endregion

		/// <summary>
		///     Sequentially yields the element identifier of each child element of the
		///     specified model reader.
		///     Traversal is breadth first.
		/// </summary>
		/// <param name="modelReader">The model reader.</param>
		/// <returns>
		///     A sequence of element identifiers in breadth first order.
		/// </returns>
		private IEnumerable<Identifier> GetAllChildIdentifiers(IModelView modelReader) {
			// Seeds the queue with the roots; each dequeued identifier is yielded before its owned
			// identifiers are enqueued, so a parent precedes its children, and the reader is only
			// queried as the sequence is consumed.
			Queue<Identifier> openIdentifiers = new(modelReader.GetRootIdentifiers());
			while (openIdentifiers.Count > 0) {
				Identifier identifier = openIdentifiers.Dequeue();

				yield return identifier;

				foreach (var owned in modelReader.GetOwned(identifier)) {
					openIdentifiers.Enqueue(owned);
				}
			}
		}

		// Performance Improvement: Nearly same effort per file. However, Diff is happening in Parallel
		private HashSet<DiffEntry> GetDiffEntries(IDiffContext context, Branch baseBranch, IProgress<DiffAndMergeProgress>? progress) {
			var diffEntries = new HashSet<DiffEntry>();
			var modelDataCollection = context.ModelDataCollection;

			// Order in which variant ids are merged per element in DriveBase: Base, then Left,
			// then Right.
			var branches = new[] {Branch.Base, Branch.Left, Branch.Right};

			// Each tuple is (left branch, right branch, key): the pairing compared and the
			// dictionary key its results are stored under. Base against itself records each
			// element's own state, the last pairing compares Left with Right directly, and this
			// order also fixes the order of items in each DiffEntry.
			var branchCombinations = new[] {
				Tuple.Create(Branch.Base, Branch.Base, Branch.Base),
				Tuple.Create(Branch.Base, Branch.Left, Branch.Left),
				Tuple.Create(Branch.Base, Branch.Right, Branch.Right),
				Tuple.Create(Branch.Left, Branch.Right, Branch.Common)
			};

			// includedObjects gathers identifiers reachable through filtered views;
			// differenceObjects gathers candidates reported by the repositories.
			HashSet<Identifier> includedObjects = new();
			HashSet<Identifier> differenceObjects = new();

			// Collect all potentially existing model elements
			foreach (var combination in branchCombinations) {
				// The second branch's repository compares both filtered views with the two
				// constraint sets as given, and every reported identifier becomes a candidate.
				var difference = modelDataCollection[combination.Item2].Repository.Diff(
					modelDataCollection[combination.Item1].FilteredView,
					modelDataCollection[combination.Item2].FilteredView,
					ReferenceConstraints.Strong | ReferenceConstraints.AssociationMember,
					ReferenceConstraints.Weak | ReferenceConstraints.DirectedRelation);

				logOperation.LogInformation("Number of differences between '{0}' and '{1}': {2}", combination.Item1,
					combination.Item2, difference.Count);
				differenceObjects.UnionWith(difference);

				// Unfiltered branches add candidates but nothing to includedObjects; if no branch
				// is filtered that set stays empty and no narrowing happens below.
				if (!modelDataCollection[combination.Item2].IsFiltered) {
					continue;
				}

				includedObjects.UnionWith(GetAllChildIdentifiers(modelDataCollection[combination.Item2].FilteredView));

				if (modelDataCollection[combination.Item2].ViewFilter.Type != ViewFilterType.Exclusive) {
					continue;
				}

				// For an exclusive filter its element ids become candidates and count as included,
				// so they survive the intersection even when not reachable in the filtered view.
				differenceObjects.UnionWith(modelDataCollection[combination.Item2].ViewFilter.ElementIds);
				includedObjects.UnionWith(modelDataCollection[combination.Item2].ViewFilter.ElementIds);
			}

			// Example: repositories report {A, B, C} and filtered views reach {A, B}, so only A
			// and B are diffed.
			if (includedObjects.Count > 0) {
				differenceObjects.IntersectWith(includedObjects);
			}

			// One unit per candidate for each of the four pairings in GenerateDiffEntries plus one
			// in DriveBase; 100 candidates give 500, matching the increments actually made.
			context.ElementCount = (branchCombinations.Length + 1) * differenceObjects.Count;
			context.ElementsHandled = 0;

			// Concurrent dictionaries because GenerateDiffEntries fills them from parallel
			// workers. Every dictionary receives the same candidate set, so later indexer lookups
			// by a candidate identifier find an entry.
			var diffEntryItems = new TinyKeyValueList<ConcurrentDictionary<Identifier, DiffEntryItem>>(branchCombinations.Length);
			foreach (var item in branchCombinations) {
				diffEntryItems[item.Item3] = new ConcurrentDictionary<Identifier, DiffEntryItem>();
			}

			// Shared by all pairings to serialize increments of context.ElementsHandled, since ++
			// on a property is not atomic.
			var lockObject = new object();

			// Generate the differences according to the above tables.
			foreach (var item in branchCombinations) {
				// Pairings run one after another; only the identifiers within one pairing are
				// processed in parallel.
				GenerateDiffEntries(context, modelDataCollection, item.Item1, item.Item2, item.Item3, differenceObjects,
					diffEntryItems, lockObject);
			}

			// Marking one entry can turn it into a changed relation for another, so passes repeat
			// until one marks nothing. This ends because an entry is only marked while it has none
			// of the change states, and marking gives it one.
			int diffCount;
			do {
				diffCount = 0;

				// Check moved Elements / Add Moved
				foreach (var branch in modelDataCollection.Branches) {
					if ((branch & baseBranch) == 0) {
						continue;
					}

					var branchView = modelDataCollection[branch].FilteredView;
					var otherBranchView = modelDataCollection[branch.Other()].FilteredView;

					foreach (var identifier in differenceObjects) {
						// This local is a snapshot; a mark made later in the pass replaces the
						// dictionary value, not this variable.
						var diffEntryItem = diffEntryItems[branch][identifier];
						if (diffEntryItem.Element == null) {
							continue;
						}

						// Skipping entries already marked is what lets a pass eventually count
						// zero.
						if (diffEntryItems[branch][identifier].DiffState.HasState(DiffState.SubElementModified)) {
							continue;
						}

						// Related identifiers are sources of incoming AssociationMember references
						// and targets of outgoing DirectedRelation references, taken from this
						// branch's view and from the view of branch.Other(), without duplicates.
						List<Identifier> relations = branchView.GetInReferences(identifier)
							.Where(x => x.Constraints.HasFlagFast(ReferenceConstraints.AssociationMember))
							.Select(x => x.Source)
							.Concat(branchView.GetOutReferences(identifier)
								.Where(x => x.Constraints.HasFlagFast(ReferenceConstraints.DirectedRelation))
								.Select(x => x.Target))
							.Concat(otherBranchView.GetInReferences(identifier)
								.Where(x => x.Constraints.HasFlagFast(ReferenceConstraints.AssociationMember))
								.Select(x => x.Source))
							.Concat(otherBranchView.GetOutReferences(identifier)
								.Where(x => x.Constraints.HasFlagFast(ReferenceConstraints.DirectedRelation))
								.Select(x => x.Target))
							.Distinct()
							.ToList();

						foreach (var relationIdentifier in relations) {
							// A relation that is not a candidate has no entry in any dictionary,
							// so it can trigger neither check.
							if (diffEntryItems[branch].TryGetValue(relationIdentifier, out var relationEntryItem)) {
								// A connector whose meta info says "Sequence" and whose
								// operation_guid tag equals the relation's id is not marked
								// through that relation.
								IIntermediateObject? intermediateObject = branchView.GetObject(identifier);
								
								// pls excuse such a strange implementation;
								// it's only a temporary fix
								if (intermediateObject != null &&
									intermediateObject.MetaInfo.GetInfoTag("Connector_Type") == "Sequence" &&
									intermediateObject.Tags.Any(tag => tag.Name == "operation_guid" && tag.Value == relationIdentifier.Id)) {
									// This continue also skips the removed-relation check below
									// for that relation.
									continue;
								}

								// ignore groups
								if (!relationEntryItem.Element.IsGroup()) {
									// When the related element has changed, the entry is set to be a relation difference
									if (relationEntryItem.DiffState.IsOneOf(DiffState.SubElementModified | DiffState.Modified |
											DiffState.Moved | DiffState.New) &&
										!diffEntryItem.DiffState.IsOneOf(DiffState.Nonexistence | DiffState.Removed |
											DiffState.SubElementModified | DiffState.Modified | DiffState.Moved | DiffState.New) &&
										!(diffEntryItem.Element is IMyGraphEdge) && !(diffEntryItem.Element is IMyGraphNode)) {
										// Marks only when the relation changed and this entry has
										// no state of its own; graph edges and nodes are never
										// marked here. Example: relation Modified, entry
										// Identical, element not an edge or node, so the entry
										// becomes SubElementModified.
										diffEntryItems[branch][identifier] = diffEntryItem.WithDiffState(DiffState.SubElementModified);
										++diffCount;
									}
								}
							}

							// When the relation has a match in a different context, elements mark the relation element
							// as Diff if it is looking in the other direction
							foreach (var subBranch in modelDataCollection.Branches) {
								// Left and Right are each checked for a removed relation, so the
								// entry in either branch can be marked whichever branch the outer
								// loop is on.
								if (!baseBranch.HasFlagFast(subBranch) ||
									!diffEntryItems[subBranch].TryGetValue(relationIdentifier, out relationEntryItem)) {
									continue;
								}

								// The Base dictionary holds the same keys as the one just matched,
								// so this lookup finds the relation; the group test here uses the
								// relation's Base version.
								var baseEntryItem = diffEntryItems[Branch.Base][relationIdentifier];

								if (baseEntryItem.Element.IsGroup()) {
									continue;
								}

								// Only a relation Removed in subBranch can lead to a mark.
								if (!relationEntryItem.DiffState.HasState(DiffState.Removed)) {
									continue;
								}

								DiffEntryItem subBranchEntryItem = diffEntryItems[subBranch][identifier];

								// Entries that already carry a state, or whose outer-branch
								// element is a graph edge or node, are left unchanged.
								if (subBranchEntryItem.DiffState.IsOneOf(DiffState.Nonexistence | DiffState.Removed |
										DiffState.SubElementModified | DiffState.Modified | DiffState.Moved | DiffState.New) ||
									diffEntryItem.Element is IMyGraphEdge ||
									diffEntryItem.Element is IMyGraphNode) {
									continue;
								}

								diffEntryItems[subBranch][identifier] = subBranchEntryItem.WithDiffState(DiffState.SubElementModified);
								++diffCount;
							}
						}
					}
				}
			} while (diffCount != 0);

			// Prepare the list of other elements for each element.
			// This is needed later to track, if the properties
			// sub_elements and short_refers have changed.
			var additionalElementIds =
				new TinyKeyValueList<Dictionary<Identifier, List<string>>>(branches.Length);
			foreach (var branch in branches) {
				additionalElementIds[branch] = new Dictionary<Identifier, List<string>>();
			}

			// Runs sequentially, after all pairings and marks are final.
			foreach (var identifier in differenceObjects) DriveBase(context, modelDataCollection, diffEntryItems, branchCombinations, identifier, additionalElementIds, branches, diffEntries, progress);

			return diffEntries;
		}

		private void AddAdditionalElementId(TinyKeyValueList<Dictionary<Identifier, List<string>>> additionalElementIds,
			Branch identifierBranch, Identifier identifier, string additionalElementId) {
			// Lists are created on first use per branch and identifier; a repeated id is dropped
			// and insertion order is kept.
			if (!additionalElementIds[identifierBranch].TryGetValue(identifier, out var identifierAdditionalElementIds)) {
				identifierAdditionalElementIds = new List<string>();
				additionalElementIds[identifierBranch].Add(identifier, identifierAdditionalElementIds);
			}

			if (!identifierAdditionalElementIds.Contains(additionalElementId)) {
				identifierAdditionalElementIds.Add(additionalElementId);
			}
		}

		/// <summary>
		/// The variants of an element in one branch (see <see cref="DiffEntry.Variants"/>): the Id of
		/// its version there, none when the branch lacks it. Read once per branch and identifier.
		/// </summary>
		private IEnumerable<string> GetAdditionalElementIds(TinyKeyValueList<Dictionary<Identifier, List<string>>> additionalElementIds,
			ModelData modelData, Branch branch, Identifier identifier) {
			// When the branch has no object with this identifier, nothing is cached and an empty
			// sequence is returned, so a later call looks it up again; null model data or view
			// also yields empty.
			if (!additionalElementIds[branch].TryGetValue(identifier, out var ids)) {
				var version = modelData?.FilteredView?.GetObject(identifier);
				if (version == null) {
					return Enumerable.Empty<string>();
				}
				AddAdditionalElementId(additionalElementIds, branch, identifier, version.Identifier.Id);
				ids = additionalElementIds[branch][identifier];
			}
			return ids;
		}

		private void GenerateDiffEntries(IDiffContext context, ModelDataCollection modelDataCollection,
			Branch leftBranch, Branch rightBranch, Branch commonBranch, HashSet<Identifier> identifiers,
			TinyKeyValueList<ConcurrentDictionary<Identifier, DiffEntryItem>> diffEntryItems, object lockObject) {
			// Elements are read through each branch's facade, while filtering is judged by the
			// right branch's view filter.
			var left = modelDataCollection[leftBranch].WeltaTroFacade;
			var right = modelDataCollection[rightBranch].WeltaTroFacade;
			var filteredDataCollection = modelDataCollection[rightBranch];

			// TryAdd keeps the first value for a key, and the candidate set holds each identifier
			// once, so each identifier gets one item per pairing.
			Parallel.ForEach(identifiers, new ParallelOptions {
					MaxDegreeOfParallelism = Environment.ProcessorCount
				},
				identifier => {
					DiffEntryItem diffEntryItem;
					// Base against Base compares an element with itself, so its state comes only
					// from absence or from the rules' property results.
					if (leftBranch == rightBranch) {
						var modelObject = left.GetModelObject(identifier);
						diffEntryItem = Diff(modelObject, commonBranch, modelObject, context);
						diffEntryItems[commonBranch].TryAdd(identifier, diffEntryItem);

						lock (lockObject) {
							++context.ElementsHandled;
						}

						return;
					}

					var leftObject = left.GetModelObject(identifier);
					var rightObject = right.GetModelObject(identifier);

					diffEntryItem = Diff(leftObject, commonBranch, rightObject, context);

					// Check Parent Visiblity in Filtered Model. If parent is not visible, remove Diff Added via Move Flag
					if (FilterViewService.IsIdentifierFilteredOut(filteredDataCollection.ViewFilter, identifier)) {
						// Example: Moved | Modified becomes Modified, while Moved alone becomes 0
						// and is then set to Identical.
						diffEntryItem = diffEntryItem.WithDiffState(diffEntryItem.DiffState & ~DiffState.Moved);

						// Elements without any remaining difference are treated as identical
						if (diffEntryItem.DiffState == 0) {
							diffEntryItem = diffEntryItem.WithDiffState(DiffState.Identical);
						}
					}

					diffEntryItems[commonBranch].TryAdd(identifier, diffEntryItem);

					// Not guarded by the dictionary, so the counter takes the shared lock.
					lock (lockObject) {
						++context.ElementsHandled;
					}
				});
		}

		/// <summary>
		/// leftBranch receives the pairing key, not the branch of the left object.
		/// </summary>
		private DiffEntryItem Diff(IModelObject? left, Branch leftBranch, IModelObject? right, IDiffContext context) {
			var diffEntryItem =
				new DiffEntryItem(leftBranch, right, DiffState.Identical, null);

			// Absence is decided before any rule runs: missing on both sides is Nonexistence,
			// missing only on the right is Removed.
			if (left == null && right == null) {
				return diffEntryItem.WithDiffState(DiffState.Nonexistence);
			}

			if (right == null) {
				return diffEntryItem.WithDiffState(DiffState.Removed);
			}

			var modelObject = left ?? right;
			// Rules are chosen by the right object's runtime type and applied in order, each
			// receiving the item returned by the previous one.
			var diffRules = context.DiffRuleService.GetRulesForType(right.GetType());
			foreach (var diffRule in diffRules) {
				try {
					diffEntryItem = diffRule.Diff(diffEntryItem, left, right, context.Information);
				} catch (Exception exc) {
					string elementIdentifier = modelObject.Identifier.Id;
					string message = string.Format("Error while applying rule '{1}' to element '{0}'.",
						elementIdentifier, diffRule.GetType().FullName);

					logger.LogTrace(exc, "Exception identifying element.");
					context.Information.Add(new InformationEntry(InformationState.Info, message, diffEntryItem,
						new DiffRuleException(message, elementIdentifier, new MetaInfo(), exc)));
				}
			}

			// A new element gets New after the rules so their property results are kept, but its
			// state is replaced outright.
			if (left == null) {
				return diffEntryItem.WithDiffState(DiffState.New);
			}

			// Any property state other than SubElementModified, Identical, Unknown or Unknown |
			// Identical adds Modified and clears Identical. Example: item Identical with one
			// property Modified becomes Modified.
			if (diffEntryItem.Properties.Values.Any(state => state != DiffState.SubElementModified &&
				    state != DiffState.Identical && state != DiffState.Unknown &&
				    state != (DiffState.Unknown | DiffState.Identical))) {
				diffEntryItem = diffEntryItem.WithDiffState(
					(diffEntryItem.DiffState | DiffState.Modified) & ~DiffState.Identical);
			}

			// Here left is not null, so modelObject is left and the parents of both versions are
			// compared; a different parent adds Moved and clears Identical.
			if (!Equals(modelObject.ParentObject, right.ParentObject)) {
				return diffEntryItem.WithDiffState(
					(diffEntryItem.DiffState | DiffState.Moved) & ~DiffState.Identical);
			}

			return diffEntryItem;
		}

		private void DriveBase(IDiffContext context, ModelDataCollection modelDataCollection, TinyKeyValueList<ConcurrentDictionary<Identifier, DiffEntryItem>> diffEntryItems, Tuple<Branch,Branch,Branch>[] branchCombinations, Identifier identifier, TinyKeyValueList<Dictionary<Identifier, List<string>>> additionalElementIds, Branch[] branches, HashSet<DiffEntry> diffEntries, IProgress<DiffAndMergeProgress>? progress)
		{
			// Items are gathered in pairing order: Base, Left, Right, Common.
			var diffEntryList = new DiffEntryItem[branchCombinations.Length];
			var anyCombinationHasElement = false;
			for (var i = 0; i < branchCombinations.Length; i++) {
				Branch branch = branchCombinations[i].Item3;
				diffEntryList[i] = diffEntryItems[branch][identifier];

				if (diffEntryList[i].Element != null) {
					anyCombinationHasElement = true;
				}
			}

			// Variant ids of Base, Left and Right are merged with duplicates dropped, in
			// first-seen order.
			var mergedAdditionalElementIds = new List<string>();
			foreach (Branch branch in branches)
			foreach (string additionalElementId in GetAdditionalElementIds(additionalElementIds, modelDataCollection[branch],
					branch, identifier)) {
				if (!mergedAdditionalElementIds.Contains(additionalElementId)) {
					mergedAdditionalElementIds.Add(additionalElementId);
				}
			}

			// Create a diff entry for the current element
			if (anyCombinationHasElement) {
				// Identifiers with no element in any pairing produce no entry but still count as
				// handled below.
				diffEntries.Add(new DiffEntry(diffEntryList, mergedAdditionalElementIds));
			}

			// Runs outside the parallel loop, so it is not locked; with the increments in
			// GenerateDiffEntries it reaches the ElementCount set in GetDiffEntries.
			context.ElementsHandled++;
			context.ReportProgress(progress, false, false, false);
		}
	}
}
