namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary />
    public enum InformationState
    {
        /// <summary />
        Error,

        /// <summary />
        Warning,

        /// <summary />
        Info,

        /// <summary />
        Debug
    }
}
