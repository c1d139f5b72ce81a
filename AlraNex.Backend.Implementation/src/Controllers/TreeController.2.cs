using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.Serialization;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.ViewModels;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class TreeController
    {
        private readonly Context _context;
        private readonly ILogger<TreeController> _log;
        private readonly FilterQueryManager _filterQuery;

        public TreeController( Context context )
        {
            _context     = context;
            _log         = context.CreateLogger<TreeController>();
            _filterQuery = new FilterQueryManager( context );
        }

        [DataContract]
        public class PathsResponse
        {
            [DataMember]
            public IEnumerable<string> KeyPaths { get; set; }
            [DataMember]
            public IEnumerable<string> NamePaths { get; set; }
            [DataMember]
            public Dictionary<Branch, string> KeyPathsByBranch { get; set; }
        }

        /// <summary>
        /// Despite the name, this is just the GUID path of the element in the given branch.
        /// </summary>
        private string GetBestKeyPathToRoot( MergeEntryVm entry, Branch branch, ModelDataCollection collection )
        {
            return GetKeyPathTo( entry.MergeEntry.Guid, branch, collection );
        }

        private string GetBestNamePathToRoot( MergeEntryVm entry, Branch branch, ModelDataCollection collection )
        {
            var element = collection[branch].WeltaTroFacade.GetModelObject( entry.MergeEntry.Guid ) as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;
            return PathHelper.GetNamePath( element, collection[branch] );
        }

        private string GetKeyPathTo( string guidA, Branch branch, ModelDataCollection collection )
        {
            var element = collection[branch].WeltaTroFacade.GetModelObject( guidA ) as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;
            return PathHelper.GetGuidPath( element, collection[branch] );
        }

        public PathsResponse GetPathsToRoot( PathsCommand command )
        {
            // The early return leaves NamePaths and KeyPathsByBranch null; only KeyPaths is an
            // empty sequence.
            if( !IsViewModelComplete() )
            {
                return new PathsResponse
                       {
                           KeyPaths = Enumerable.Empty<string>()
                       };
            }


            var collection = _context.GetModelData();

            var retValKey  = new List<string>();
            var retValName = new List<string>();
            var viewModelLookup = _context.GetMergeEntryLookup();

            var keyPathsByBranch = new Dictionary<Branch, string>();
            // A branch where the element resolves to an empty path is left out, so
            // KeyPathsByBranch holds only branches that contain the element.
            if( command.Key != null && viewModelLookup.TryGetValue( command.Key, out var entry ) )
            {
                var branchesToCheck = new[]
                                      {
                                          Branch.Base, Branch.A, Branch.B, Branch.Merged
                                      };

                // exclude non-existing branches!
                foreach( var branch in branchesToCheck )
                {
                    var pathName = GetBestNamePathToRoot( entry, branch, collection );
                    if( pathName != "" )
                        retValName.Add( pathName );
                    var pathKey = GetBestKeyPathToRoot( entry, branch, collection );
                    if( pathKey != "" )
                    {
                        retValKey.Add( pathKey );
                        keyPathsByBranch[branch] = pathKey;
                    }
                }
            }

            return new PathsResponse
                   {
                       KeyPaths = retValKey, NamePaths = retValName, KeyPathsByBranch = keyPathsByBranch
                   };
        }

        private bool IsViewModelComplete()
        {
            var modelManager = new ViewDataManager( _context );
            return modelManager.IsTreeGenerationComplete();
        }

        /// <summary>
        /// A key is a full GUID path like /root/pkg; the children of its last segment are returned,
        /// each with its ancestor chain rebuilt from that path.
        /// </summary>
        public IEnumerable<TreeItemVm> GetData( TreePostCommand command )
        {
            if( !IsViewModelComplete() )
                return Enumerable.Empty<TreeItemVm>();

            var roots      = _context.GetCachedRootViewModels();
            var collection = _context.GetModelData();
            var filter     = _filterQuery.GetTreeWhitelist( command.ElementsQuery, command.DiagramsQuery );

            var lookup = _context.GetMergeEntryLookup();

            IEnumerable<MergeEntryVm> ApplyFilter( IEnumerable<MergeEntryVm> entries )
            {
                // An entry is kept only if one of its paths, or its merged-branch key path, equals
                // Key/guid, so children reached by another path are dropped; when Key is null this
                // compares against "/guid".
                return entries.Where( ( e ) => e.Paths.Any( p => p.Value == command.Key + "/" + e.MergeEntry.Guid ) || GetBestKeyPathToRoot( e, Branch.Merged, collection ) == command.Key + "/" + e.MergeEntry.Guid ).Where( e => !_filterQuery.IsExcludedFromTrees( e.MergeEntry, filter ) );
            }

            if( command.Key != null )
            {
                if( !command.Key.StartsWith( "/" ) )
                    throw new ApplicationException( "Ambiguous request. Need to supply a full path for the key." );

                var nodes = command.Key.Split( new[]
                                               {
                                                   '/'
                                               }, StringSplitOptions.RemoveEmptyEntries );

                // we need to perform a search
                var searchPath = ImmutableStack.Create( nodes.Reverse().ToArray() );

                var retList = new List<TreeItemVm>();
                // An unknown last segment yields an empty list, not an error.
                if( lookup.TryGetValue( nodes.Last(), out var searchRootEntry ) )
                {
                    retList.AddRange( ApplyFilter( searchRootEntry.Children ).Select( ( entry ) => CreateTreeItem( command.Branch, entry, searchPath, filter ) ) );
                }

                return retList;
            }
            else
            {
                return ApplyFilter( roots ).Select( ( entry ) => CreateTreeItem( command.Branch, entry, ImmutableStack<string>.Empty, filter ) );
            }
        }

        private TreeItemVm CreateTreeItem( Branch requestedBranch, MergeEntryVm entry, ImmutableStack<string> path, TreeFilterDataEntry filter )
        {
            var collection = _context.GetModelData();
            var lookup     = _context.GetMergeEntryLookup();

            TreeItemVm parentCandidate = null;
            // Walking stops at the first segment not in the lookup, so the parent chain stops at
            // the last segment that was resolved.
            while( !path.IsEmpty )
            {
                path = path.Pop( out var currentName );
                if( !lookup.TryGetValue( currentName, out var currentEntry ) )
                    break;

                parentCandidate = new TreeItemVm( _filterQuery, collection, currentEntry, parentCandidate, requestedBranch, filter );
            }

            return new TreeItemVm( _filterQuery, collection, entry, parentCandidate, requestedBranch, filter );
        }

        public TreePropertiesResponse TreesProperties( ClientPostCommand command )
        {
            if( !IsViewModelComplete() )
                throw new ApplicationException( "Can not answer request at this time." );

            var elementIds = command.Elements;
            var context    = _context.GetActivePreMergeContext();
            if( context == null )
                throw new ApplicationException( "Can not answer request at this time." );

            MergeEntry modelElement = null;
            // Only the first id found in the merge graph is used; the rest are ignored.
            foreach( var id in elementIds )
            {
                if( context.MergeGraph.VertexDictionary.TryGetValue( id, out modelElement ) )
                    break;
            }

            if( modelElement == null )
            {
                if( elementIds.Any() )
                    throw new ApplicationException( "No entry found for GUIDs '" + string.Join( ",", elementIds ) + "'" );
                else
                    throw new ApplicationException( "Elements must not be empty." );
            }

            var collection = _context.GetModelData();
            var myVm       = new MergeEntryVm( modelElement, collection );

            var filter = _filterQuery.GetTreeWhitelist( command.ElementsQuery, command.DiagramsQuery );
            var treeAVm      = new TreeItemVm( _filterQuery, collection, myVm, null, Branch.A, filter );
            var treeBVm      = new TreeItemVm( _filterQuery, collection, myVm, null, Branch.B, filter );
            var treeMergedVm = new TreeItemVm( _filterQuery, collection, myVm, null, Branch.Merged, filter );

            // All three GetChangedProperties and GetTaggedValues calls share this set and may add
            // ids to it; the response returns the combined set.
            var idsToShowMergeHandFor = new HashSet<string>();
            // The boolean is true for the two source branches and false for the merged one.
            var baseA                 = treeAVm.GetChangedProperties( idsToShowMergeHandFor, true, command.IgnoreLargeValues );
            var baseTvA               = treeAVm.GetTaggedValues( _log, idsToShowMergeHandFor, command.IgnoreLargeValues );

            var baseB   = treeBVm.GetChangedProperties( idsToShowMergeHandFor, true, command.IgnoreLargeValues );
            var baseTvB = treeBVm.GetTaggedValues( _log, idsToShowMergeHandFor, command.IgnoreLargeValues );

            var merged = treeMergedVm.GetChangedProperties( idsToShowMergeHandFor, false, command.IgnoreLargeValues );
            var mergedTv = treeMergedVm.GetTaggedValues( _log, idsToShowMergeHandFor, command.IgnoreLargeValues );

            return new TreePropertiesResponse
                   {
                       TreeA                     = baseA, 
                       TreeATv                   = baseTvA,
                       TreeB                     = baseB, 
                       TreeBTv                   = baseTvB,
                       TreeMerged                = merged, 
                       TreeMergedTv              = mergedTv,
                       IdsToShowMergeHandFor = idsToShowMergeHandFor
                   };
        }
    }
}
