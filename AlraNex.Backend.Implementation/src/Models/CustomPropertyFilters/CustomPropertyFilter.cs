/*
 * Holds a user-defined change filter made of a conflict-state choice and a set of properties whose
 * changes are ignored. It turns the filter into two forms: a readable query string kept in Query,
 * and an ImpactedElementsQuery expression tree built on demand. Every mutator changes state and
 * then calls BuildQuery, so Query follows the latest properties and conflict choice. The string
 * uses each property's PropertyTitle, while the expression tree uses PropertyName. Properties sit
 * in a SortedSet ordered by title, which fixes the order of terms in both outputs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Models;

namespace AlraNex.Backend.Implementation.Models.CustomPropertyFilters
{
    public class CustomPropertyFilter
    {
        private string _id;
        /// <summary>
        /// Starts empty so AddProperties can add at once. The set orders and deduplicates through
        /// CompareTo, so a property whose title is already present is not added again.
        /// </summary>
        private SortedSet<CustomPropertyFilterProperty> _properties = new();
        private ConflictedState _filterForConflicted;
        /// <summary>
        /// Null until the first AddProperties, RemoveProperties or ChangeFilterForConflicted call,
        /// because the constructor does not build the query.
        /// </summary>
        private string _query;

        public string Id
        {
            get => _id;
            set => _id = value;
        }

        public SortedSet<CustomPropertyFilterProperty> Properties
        {
            get => _properties;
            private set => _properties = value;
        }

        public ConflictedState FilterForConflicted
        {
            get => _filterForConflicted;
            private set => _filterForConflicted = value;
        }

        public string Query
        {
            get => _query;
            private set => _query = value;
        }

        public CustomPropertyFilter(string id)
        {
            Id = id;
        }

        public void AddProperties(IEnumerable<CustomPropertyFilterProperty> properties)
        {
            foreach (CustomPropertyFilterProperty property in properties)
            {
                Properties.Add(property);
            }
            BuildQuery();
        }

        public void RemoveProperties(IEnumerable<CustomPropertyFilterProperty> properties)
        {
            // Matches by PropertyTitle rather than by instance, so a newly built property with the
            // same title removes the stored one; titles that are not present are ignored.
            var propertyTitles = properties.Select(x => x.PropertyTitle);
            Properties.RemoveWhere(x => propertyTitles.Contains(x.PropertyTitle));
            BuildQuery();
        }

        public void ChangeFilterForConflicted(ConflictedState filterForConflicted)
        {
            FilterForConflicted = filterForConflicted;
            BuildQuery();
        }

        /// <summary>
        /// Rebuilds Query from scratch. The conflict part is "#Conflicted", "NOT #Conflicted" or
        /// empty, and properties are appended as an IGNORE group joined by AND. Example: Conflicted
        /// with titles A and B gives #Conflicted AND IGNORE (ChangeIn: "A" AND ChangeIn: "B"), Both
        /// with A gives IGNORE (ChangeIn: "A"), and no properties leaves only the conflict part.
        /// </summary>
        private async Task BuildQuery()
        {
            
            Query = FilterForConflicted switch
            {
                ConflictedState.Conflicted => "#Conflicted",
                ConflictedState.NonConflicted => "NOT #Conflicted",
                _ => ""
            };

            if (Properties.Any((_) => true))
            {
                var first = true;
                // The AND joiner is added only when a conflict part comes before the IGNORE group;
                // with Both the group stands alone.
                var propertyString = new StringBuilder(Query + (FilterForConflicted != ConflictedState.Both ? " AND " : "") + "IGNORE (");
                
                foreach (var property in Properties)
                {
                    // The first title gets no leading AND, so the group does not open with a
                    // joiner.
                    if (first)
                    {
                        propertyString.Append("ChangeIn: \"" + property.PropertyTitle + "\"");
                        first = false;
                    }
                    else
                    {
                        propertyString.Append(" AND ChangeIn: \"" + property.PropertyTitle + "\"");
                    }
                }

                propertyString.Append(')');

                Query = propertyString.ToString();
            }
        }

        /// <summary>
        /// Builds the tree form of the same filter. With Both, the root is IGNORE over the property
        /// chain. Otherwise the root is the conflict node alone when there are no properties, or
        /// AND of the conflict node and an IGNORE node over the property chain.
        /// </summary>
        public ImpactedElementsQuery BuildImpactedElementsQuery()
        {
            var query = new ImpactedElementsQuery
            {
                DisplayFlags =
                {
                    HideGraphicalChanges = false,
                    IncludeAllChildElements = true,
                    OnlyMatchingChildElements = false
                }
            };

            ImpactedElementsQuery.ExpressionNode filter = new ImpactedElementsQuery.ExpressionNode();
            if (FilterForConflicted == ConflictedState.Both)
            {
                filter.Expression = "IGNORE";
                // With no properties this IGNORE node gets an empty Terms list, since
                // GetPropertyNodes returns an empty list once index reaches Count.
                filter.Terms = GetPropertyNodes(0);
            }
            else
            {
                if (!Properties.Any((_) => true))
                {
                    filter = ConflictedFilter();
                }
                else
                {
                    filter.Expression = "AND";
                    filter.Terms = new List<ImpactedElementsQuery.ExpressionNode>
                        { ConflictedFilter(), new ImpactedElementsQuery.ExpressionNode { Expression = "IGNORE", Terms = GetPropertyNodes(0) } };
                }
            }

            query.Filter = filter;
            return query;
        }

        /// <summary>
        /// Returns a list holding at most one node: the properties from index onward, nested as a
        /// right-leaning chain of two-term AND nodes. Example with A, B, C: index 0 builds AND(A,
        /// …) and recurses to index 1, which equals Count - 2 and builds AND(B, C), giving AND(A,
        /// AND(B, C)). One property yields a single leaf, two yield AND(A, B), and none yield an
        /// empty list.
        /// </summary>
        private List<ImpactedElementsQuery.ExpressionNode> GetPropertyNodes(int index)
        {
            var terms = new List<ImpactedElementsQuery.ExpressionNode>();
            if (index < Properties.Count)
            {
                var property = Properties.ElementAt(index);

                // A bare leaf comes only from a one-property set; larger sets always end in a pair
                // at Count - 2, so each AND node has exactly two terms.
                if (Properties.Count((_) => true) == 1)
                {
                    terms.Add(new ImpactedElementsQuery.ExpressionNode { Expression = "FILTER_PROPERTY_VALUE", LeafTerms = new List<object> { "ChangeIn", property.PropertyName } });
                }
                else if (index == Properties.Count - 2)
                {
                    terms.Add(new ImpactedElementsQuery.ExpressionNode
                    {
                        Expression = "AND",
                        Terms = new List<ImpactedElementsQuery.ExpressionNode>
                            {
                                new ImpactedElementsQuery.ExpressionNode { Expression = "FILTER_PROPERTY_VALUE", LeafTerms = new List<object>{ "ChangeIn", property.PropertyName }, Terms = null },
                                new ImpactedElementsQuery.ExpressionNode { Expression = "FILTER_PROPERTY_VALUE", LeafTerms = new List<object>{ "ChangeIn", Properties.ElementAt(index + 1).PropertyName }, Terms = null }
                            }
                    });
                }
                else
                {
                    // The second term is the single node built for the next position; index is
                    // advanced before the recursive call.
                    terms.Add(new ImpactedElementsQuery.ExpressionNode
                    {
                        Expression = "AND",
                        Terms = new List<ImpactedElementsQuery.ExpressionNode>
                            {
                                new ImpactedElementsQuery.ExpressionNode { Expression = "FILTER_PROPERTY_VALUE", LeafTerms = new List<object>{ "ChangeIn", property.PropertyName }, Terms = null },
                                GetPropertyNodes(++index).First()
                            }
                    });
                }
            }
            return terms;
        }

        /// <summary>
        /// Builds the conflict part as a ChangeType leaf. Conflicted returns the leaf itself and
        /// NonConflicted wraps it in NOT; any other state returns an empty node, but
        /// BuildImpactedElementsQuery does not call this for Both.
        /// </summary>
        private ImpactedElementsQuery.ExpressionNode ConflictedFilter()
        {
            var filter = new ImpactedElementsQuery.ExpressionNode();
            var conflicted = "Conflicted";
            var conflictedTerms = new ImpactedElementsQuery.ExpressionNode { Expression = "FILTER_PROPERTY_VALUE", LeafTerms = ["ChangeType", conflicted] };
            
            if (FilterForConflicted == ConflictedState.Conflicted)
            {
                filter = conflictedTerms;
            }
            else if (FilterForConflicted == ConflictedState.NonConflicted)
            {
                filter.Expression = "NOT";
                filter.Terms = [ conflictedTerms ];
            }

            return filter;
        }
    }
}
