namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Stores the diff information for a property
    /// </summary>
    public abstract class PropertyMergeEntryBase : IPropertyMergeEntry
    {
        /// <summary>
        /// A UserOverride other than None always wins over the computed MergeInfo.
        /// </summary>
        public MergeState ResultingMergeState
        {
            get => UserOverride != MergeState.None ? UserOverride : MergeInfo;
        }

        public PropertyMergeEntryBase()
        {
            // Four initial slots. The list grows by one slot when more distinct branches are
            // stored.
            DiffState = new TinyKeyValueList<DiffState>(4);
        }

        /// <summary>
        /// The property this MergeEntry relates to
        /// </summary>
        public PropertyIdentifier Id { get; set; }

        /// <summary>
        /// How/If the element was modified in the branches A and B
        /// </summary>
        public TinyKeyValueList<DiffState> DiffState { get; private set; }

        /// <summary>
        /// The state of the element in the diff branches
        /// </summary>
        public MergeState MergeInfo { get; set; }

        /// <summary>
        /// The merge state chosen by the user
        /// </summary>
        public MergeState UserOverride { get; set; }

        public string CustomValue { get; set; }

        /// <summary>
        /// The base class has no notes storage, so this getter always returns null and the setter
        /// discards the value. Only TaggedValueMergeEntry keeps it.
        /// </summary>
        public virtual string CustomNotesValue { get => null; set { } }

        /// <summary>
        /// Reset the state if this merge entry to its initial state
        /// </summary>
        public virtual void Reset(MergeState userOverride)
        {
            // Only UserOverride is reset here. MergeInfo and DiffState are kept.
            UserOverride = userOverride;
        }


    }
}
