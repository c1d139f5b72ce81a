using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.Implementation.Rules.Merge;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge
{
    /// <summary>
    /// Singleton class which provides the merge rule
    /// </summary>
    public class MergeRuleManager : IMergeRuleService
    {
        private static readonly MergeRuleManager _instance;
        private static IMergeRule _mergeRule;

        /// <summary>
        /// Access the single correct instance
        /// </summary>
        public static MergeRuleManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Runs once, before the type is first used, so the rule exists before the single instance
        /// is handed out.
        /// </summary>
        static MergeRuleManager()
        {
            _mergeRule = new GenericMergeRule();
            _instance = new MergeRuleManager();
        }

        /// <summary>
        /// Access the merge rule in use
        /// </summary>
        public IMergeRule MergeRule
        {
            // The rule is held statically, so every caller shares one rule object.
            get { return _mergeRule; }
        }

        private MergeRuleManager()
        { }
    }
}
