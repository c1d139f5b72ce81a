/*
 * Holds a single flag with value 1.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E723BDFA-6958-4FA6-9EC2-B50678B40D0D"), Serializable]
    public enum ShutdownFlags
    {
        /// <summary>
        /// The default value 0 names no member.
        /// </summary>
        shutdownSaveOpenWork = 1
    }
}
