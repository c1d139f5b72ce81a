using System;

namespace AlraNex.DiffAndMerge.DataContracts.Properties 
{
    /// <summary>
    /// ReSharper: Indicates implicit assignment or usage of an symbol.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary />
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary />
        Access = 1,

        /// <summary />
        Assign = 2,

        /// <summary />
        InstantiatedWithFixedConstructorSignature = 4,

        /// <summary />
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// ReSharper: Specify what is considered used implicitly when marked with [ImplicitUsageAttribute] or [UsedImplicitlyAttribute].
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary />
        Default = Itself,

        /// <summary />
        Itself = 1,

        /// <summary />
        Members = 2,

        /// <summary />
        WithMembers = Itself | Members
    }
}
