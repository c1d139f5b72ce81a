namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary />
    public enum MergeState
    {
        // Yet not set (default value)
        /// <summary />
        Unknown,

        /// <summary />
        UseA,

        /// <summary />
        UseB,

        /// <summary />
        UseBase,

        /// <summary />
        UseBoth,

        /// <summary />
        UserSupplied,

        /// <summary />
        Conflicted
    }
}
