/*
 * Answers tree-view requests over the merge entries of the active comparison: the child items
 * under a node path, the GUID paths of an element in each branch, and the changed properties of a
 * selected element. Each public method first asks a ViewDataManager whether tree generation is
 * complete, and returns an empty result or throws if it is not. Entries are resolved through the
 * context's GUID-to-entry lookup and filtered by the whitelist that FilterQueryManager builds from
 * the client's element and diagram queries. They are then wrapped in TreeItemVm objects chained
 * along the requested path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Services;
using AlraNex.Backend.Implementation.ViewModels;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class TreeController
    {
        private readonly Context _context;
        /// <summary>
        /// Builds the tree whitelist from the queries and decides which entries are excluded from
        /// trees.
        /// </summary>
        private readonly FilterQueryManager _filterQueryManager;
        private readonly IServiceProvider _serviceProvider;

        public TreeController(Context context, IServiceProvider serviceProvider)
        {
            _context = context;
            _filterQueryManager = new FilterQueryManager(context);
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Looks up the entry's GUID in the given branch's model and turns that object into a GUID
        /// path within that branch.
        /// </summary>
        private static string PathEntryFor(MergeEntryVm mergeEntry, Branch branch, ModelDataCollection modelData)
        {
            var modelElement = modelData[branch].WeltaTroFacade.GetModelObject(mergeEntry.MergeEntry.Guid);
            return PathHelper.GetGuidPath(modelElement, modelData[branch]);
        }

        [DataContract]
        public class PathsResponse
        {
            [DataMember]
            public IEnumerable<string> KeyPaths { get; set; }

            [DataMember]
            public Dictionary<Branch, string> KeyPathsByBranch { get; set; }
        }

        /// <summary>
        /// Collects the entry's GUID path in Base, Theirs, Mine and Merged order, skipping empty
        /// paths. While trees are still generating, an empty key list is returned and
        /// KeyPathsByBranch stays null.
        /// </summary>
        public PathsResponse GetPathsToRoot(PathsCommand command)
        {
            if (!IsTreeGenerationComplete())
            {
                return new PathsResponse { KeyPaths = Enumerable.Empty<string>() };
            }

            var modelData = _context.GetModelData();
            var keyPaths = new List<string>();
            var pathLookup = _context.GetMergeEntryLookup();
            var keyPathsByBranch = new Dictionary<Branch, string>();

            // A null or unknown key yields empty collections rather than an error.
            if (command.Key != null && pathLookup.TryGetValue(command.Key, out MergeEntryVm entry))
            {
                foreach (Branch branch in new[] {Branch.Base, Branch.Theirs, Branch.Mine, Branch.Merged})
                {
                    var path = PathEntryFor(entry, branch, modelData);
                    if (path != "")
                    {
                        keyPaths.Add(path);
                        keyPathsByBranch[branch] = path;
                    }
                }
            }

            return new PathsResponse { KeyPaths = keyPaths, KeyPathsByBranch = keyPathsByBranch };
        }

        /// <summary>
        /// A new ViewDataManager is created for each call and is used only for this check.
        /// </summary>
        private bool IsTreeGenerationComplete()
        {
            var viewDataManager = new ViewDataManager(_context, _serviceProvider);
            return viewDataManager.IsTreeGenerationComplete();
        }

        /// <summary>
        /// With no key, returns the filtered root entries. With a key such as /g1/g2/g3, returns
        /// the filtered children of g3, each wrapped in items for g1, g2 and g3.
        /// </summary>
        public IEnumerable<TreeItemVm> GetData(TreePostCommand command)
        {
            if (!IsTreeGenerationComplete())
            {
                return Enumerable.Empty<TreeItemVm>();
            }
            
            List<MergeEntryVm> keyCandidates = _context.GetCachedRootViewModels();
            var modelData = _context.GetModelData();
            var whitelist = _filterQueryManager.GetTreeWhitelist(command.ElementsQuery, command.DiagramsQuery);
            Dictionary<string, MergeEntryVm> pathLookup = _context.GetMergeEntryLookup();

            // Keeps an entry only if it sits directly under the key: one of its stored paths, or
            // its Merged-branch GUID path, must equal the key plus '/' plus its GUID. With a null
            // key the target is '/' plus the GUID, so only root-level entries match; for example,
            // GUID g matches '/g'. Entries excluded by the whitelist are dropped afterwards.
            IEnumerable<MergeEntryVm> TreeFilter(IEnumerable<MergeEntryVm> en) =>
                en.Where(
                        e =>
                        {
                            var guidPath = command.Key + "/" + e.MergeEntry.Guid;
                            return e.Paths.Any(p => p.Value == guidPath) // GUID path
                                   || PathEntryFor(e, Branch.Merged, modelData) == guidPath;
                        })
                    .Where(e => !_filterQueryManager.IsExcludedFromTrees(e.MergeEntry, whitelist));

            if (command.Key != null)
            {
                // Relative keys are rejected because the segments are resolved from the root down.
                if (!command.Key.StartsWith("/"))
                {
                    throw new ApplicationException("Ambiguous request. Need to supply a full path for the key.");
                }

                var keys = command.Key.Split('/', StringSplitOptions.RemoveEmptyEntries);
                // ImmutableStack.Create puts the last array element on top, so reversing first
                // makes Pop return the root segment first: for /a/b/c it pops a, then b, then c.
                var keysQueue = ImmutableStack.Create(keys.Reverse().ToArray());
                var items = new List<TreeItemVm>();

                // Children come from the entry of the final segment; an unknown final GUID returns
                // an empty list.
                if (pathLookup.TryGetValue(keys.Last(), out MergeEntryVm entry))
                {
                    items.AddRange(TreeFilter(entry.Children).Select(mergeEntryVm =>
                        CreateTreeHierarchyWithKeysInverse(command.Branch, mergeEntryVm, keysQueue, whitelist)));
                }

                return items;
            }

            // Returned lazily, so filtering and item creation run only when the caller enumerates.
            return TreeFilter(keyCandidates).Select(mer => CreateTreeHierarchyWithKeysInverse(command.Branch, mer,
                ImmutableStack<string>.Empty, whitelist));
        }

        /// <summary>
        /// Builds a TreeItemVm for each key segment from the root down, each constructed with the
        /// item built for the previous segment, then adds one for the entry itself and returns it.
        /// For keys a, b, c the chain is a, b, c, entry. Lookup stops at the first unknown segment
        /// and drops the later ones; with an empty stack the entry's item receives null.
        /// </summary>
        private TreeItemVm CreateTreeHierarchyWithKeysInverse(Branch command, MergeEntryVm entry,
            ImmutableStack<string> keys, TreeFilterDataEntry filterQueryRules)
        {
            var modelData = _context.GetModelData();
            var pathLookup = _context.GetMergeEntryLookup();
            TreeItemVm item = null;
            while (!keys.IsEmpty)
            {
                keys = keys.Pop(out string path);
                if (!pathLookup.TryGetValue(path, out MergeEntryVm pathEntry))
                {
                    break;
                }

                item = new TreeItemVm(_filterQueryManager, modelData, pathEntry,
                    item, command, filterQueryRules);
            }

            item = new TreeItemVm(_filterQueryManager, modelData, entry, item, command, filterQueryRules);
            return item;
        }
        

        /// <summary>
        /// Uses the first GUID in the element list that exists in the pre-merge graph and ignores
        /// the rest. Throws when trees are not ready, when there is no pre-merge context, when the
        /// list is empty, or when none of its GUIDs is found.
        /// </summary>
        public TreePropertiesResponse TreesProperties(ClientPostCommand command)
        {
            if (!IsTreeGenerationComplete())
            {
                throw new ApplicationException("Can not answer request at this time.");
            }

            var guids = command.Elements;
            var preMergeContext = _context.GetActivePreMergeContext();
            if (preMergeContext == null)
            {
                throw new ApplicationException("Can not answer request at this time.");
            }

            MergeEntry entry = null;
            foreach (var guid in guids)
            {
                if (preMergeContext.MergeGraph.VertexDictionary.TryGetValue(guid, out entry))
                {
                    break;
                }
            }

            if (entry == null)
            {
                if (guids.Any())
                {
                    throw new ApplicationException("No entry found for GUIDs '" + String.Join(",", guids) + "'");
                }
                else
                {
                    throw new ApplicationException("Elements must not be empty.");
                }
            }

            // This same set instance is handed to the properties service and returned in the
            // response.
            var idsToShowMergeHandFor = new HashSet<string>();
            var propertyVmService = new PropertiesVmService(entry, idsToShowMergeHandFor);
            var modelData = _context.GetModelData();
            // Changed properties and tagged values are gathered for Theirs, Mine and Merged; Base
            // is not requested.
            var treeA = propertyVmService.GetChangedProperties(modelData, Branch.Theirs, true, command.IgnoreLargeValues);
            var treeATv = propertyVmService.GetChangedTaggedValues(modelData, Branch.Theirs, command.IgnoreLargeValues);
            var treeB = propertyVmService.GetChangedProperties(modelData, Branch.Mine, true, command.IgnoreLargeValues);
            var treeBTv = propertyVmService.GetChangedTaggedValues(modelData, Branch.Mine, command.IgnoreLargeValues);
            var treeMerged = propertyVmService.GetChangedProperties(modelData, Branch.Merged, false, command.IgnoreLargeValues);
            var treeMergedTv = propertyVmService.GetChangedTaggedValues(modelData, Branch.Merged, command.IgnoreLargeValues);
            
            return new TreePropertiesResponse
            {
                TreeA = treeA,
                TreeATv = treeATv,
                TreeB = treeB,
                TreeBTv =treeBTv,
                TreeMerged = treeMerged,
                TreeMergedTv = treeMergedTv,
                IdsToShowMergeHandFor = idsToShowMergeHandFor
            };
        }
    }
}
