namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary />
    public enum Level
    {
        /// <summary />
        Normal,

        /// <summary />
        Warning,

        /// <summary />
        Error,

        /// <summary />
        Fatal
    }
}
