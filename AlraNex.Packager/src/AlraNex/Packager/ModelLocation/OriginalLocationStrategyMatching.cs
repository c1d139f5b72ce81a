/*
 * Lists three modes: GUID and name together, GUID alone, or name alone.
 */
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Packager.Spec;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;

namespace AlraNex.Packager.ModelLocation
{
    public enum OriginalLocationStrategyMatching
    {
        GuidAndName,
        Guid,
        Name
    }
}
