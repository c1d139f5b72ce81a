namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    /// <summary />
    public interface IMergeRuleService
    {
        /// <summary />
        public IMergeRule MergeRule { get; }
    }
}
