/*
 * Carries the outcome of one query over change view models: three lists of entries and four sets
 * of entry identifiers. The constructor creates every collection empty, so callers can add to them
 * without null checks. The public setters and fields still allow any collection to be replaced,
 * including with null. UnionMatchesWith merges another result into this one by set union.
 */
using System.Collections.Generic;

using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class QueryResult
    {
        public List<IChangeVm> OriginalEntries
        { 
            get => _originalEntries;
            set => _originalEntries = value; 
        }

        public List<IChangeVm> ChangedEntries
        { 
            get => _changedEntries;
            set => _changedEntries = value; 
        }

        public List<IChangeVm> PaginatedEntries
        { 
            get => _paginatedEntries;
            set => _paginatedEntries = value; 
        }

        public HashSet<string> VisibleEntries;
        public HashSet<string> MatchedEntries;
        public HashSet<string> RepresentedEntries;
        public HashSet<string> ElementsInTree;

        private List<IChangeVm> _originalEntries;
        private List<IChangeVm> _changedEntries;
        private List<IChangeVm> _paginatedEntries;

        public QueryResult()
        {
            this.OriginalEntries = new List<IChangeVm>();
            this.ChangedEntries = new List<IChangeVm>();
            this.PaginatedEntries = new List<IChangeVm>();
            this.VisibleEntries = new HashSet<string>();
            this.MatchedEntries = new HashSet<string>();
            this.RepresentedEntries = new HashSet<string>();
            this.ElementsInTree = new HashSet<string>();
        }

        /// <summary>
        /// Unites the visible, matched and represented entries with those of another result.
        /// </summary>
        /// <param name="other"></param>
        public void UnionMatchesWith(QueryResult other)
        {
            // Only the visible, matched and represented sets are merged; ElementsInTree and the
            // three lists keep this result's contents, and the other result's three sets must be
            // non-null.
            this.VisibleEntries.UnionWith(other.VisibleEntries);
            this.MatchedEntries.UnionWith(other.MatchedEntries);
            this.RepresentedEntries.UnionWith(other.RepresentedEntries);
        }
    }
}
