/*
 * Provides one process-wide merge rule service: the static constructor builds a single generic
 * merge rule and a single manager, and every caller reading MergeRule through Instance gets that
 * same shared rule object.
 */
using AlraNex.DiffAndMerge.DataContracts.Service;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge
{
    public class MergeRuleManager: IMergeRuleService
    {
        private static readonly MergeRuleManager _instance;

        private static DataContracts.Service.IMergeRule myMergeRule;

        public static MergeRuleManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Runs once, before Instance is first read.
        /// </summary>
        static MergeRuleManager()
        {
            myMergeRule = new Rules.Merge.GenericMergeRule();
            _instance = new MergeRuleManager();
        }

        public DataContracts.Service.IMergeRule MergeRule
        {
            get
            {
                return myMergeRule;
            }
        }

        /// <summary>
        /// Private, so the static constructor makes the only instance.
        /// </summary>
        private MergeRuleManager()
        {
        }
    }
}
