using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary />
    public interface IPropertyMergeEntry
    {
        /// <summary />
        public MergeState ResultingMergeState { get; }

        /// <summary />
        public PropertyIdentifier Id { get; set; }

        /// <summary />
        public TinyKeyValueList<DiffState> DiffState { get; }

        /// <summary />
        public MergeState MergeInfo { get; set; }

        /// <summary />
        public MergeState UserOverride { get; set; }
        
        /// <summary />
        public string CustomValue { get; set; }
        
        /// <summary />
        public string CustomNotesValue { get; set; }

        /// <summary />
        void Reset(MergeState userOverride);
    }
}
