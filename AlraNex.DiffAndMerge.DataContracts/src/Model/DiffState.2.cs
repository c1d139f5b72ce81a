using System;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary />
    [Flags]
    public enum DiffState
    {
        /// <summary />
        Unknown = 1 << 0,

        /// <summary />
        Unmodified = 1 << 1,

        /// <summary />
        Moved = 1 << 2,

        /// <summary />
        Removed = 1 << 3,

        /// <summary />
        New = 1 << 4,

        /// <summary />
        Nonexistence = 1 << 5,

        /// <summary />
        Modified = 1 << 6,

        /// <summary />
        SubElementModified = 1 << 7
    }
}
