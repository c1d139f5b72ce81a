/*
 * Two orientations with implicit values: soVertical is 0 and soHorizontal is 1.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("69D00CA9-2FC7-4BD8-82DF-AC87A6C6BA4A"), Serializable]
    public enum SwimlaneOrientationType
    {
        /// <summary>
        /// Being 0, soVertical is also default(SwimlaneOrientationType).
        /// </summary>
        soVertical,
        soHorizontal
    }
}
