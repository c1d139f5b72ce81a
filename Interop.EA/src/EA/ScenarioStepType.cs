/*
 * Lists two step kinds with implicit values: stSystem is 0 and stActor is 1.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("873FEB1C-36D1-491C-B27E-92C9A5B3C5B6"), Serializable]
    public enum ScenarioStepType
    {
        /// <summary>
        /// Being 0, stSystem is also default(ScenarioStepType).
        /// </summary>
        stSystem,
        stActor
    }
}
