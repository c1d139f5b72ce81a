/*
 * Named set of relationship rules. Rules are collected through two AddRule overloads that mirror
 * the two JamaRelationRule constructors. Rules are kept in insertion order, and duplicate ids are
 * not checked.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using System.Collections.Generic;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    public class JamaRelationRuleSet : ItemApi<int>
    {
        public JamaRelationRuleSet(int id, string name) : base(id)
        {
            Name = name;
            _mappedProjectIds = new HashSet<int>();
            _rules = new List<JamaRelationRule>();
        }

        protected readonly HashSet<int> _mappedProjectIds = new();
        protected readonly List<JamaRelationRule> _rules = new();

        public override string ApiType => "relationshiprulesets";

        public string Name { get; set; }

        public bool IsExclusive { get; set; }

        /// <summary>
        /// Exposes the live list as read-only, so rules added later through AddRule show up in a
        /// view taken earlier.
        /// </summary>
        public IReadOnlyCollection<JamaRelationRule> Rules => _rules;

        /// <summary>
        /// fromType and toType must be non-null, because the rule constructor reads their Id.
        /// </summary>
        public void AddRule(int id, bool forCoverage, IItemType<int> fromType, IItemType<int> toType, int relationshipTypeId)
        {
            var newRule = new JamaRelationRule(id, forCoverage, fromType, toType, relationshipTypeId);

            _rules.Add(newRule);
        }

        /// <summary>
        /// Rules added this way have null FromType and ToType.
        /// </summary>
        public void AddRule(int id, bool forCoverage, int fromTypeId, int toTypeId, int relationshipTypeId)
        {
            var newRule = new JamaRelationRule(id, forCoverage, fromTypeId, toTypeId, relationshipTypeId);

            _rules.Add(newRule);
        }

    }
}
