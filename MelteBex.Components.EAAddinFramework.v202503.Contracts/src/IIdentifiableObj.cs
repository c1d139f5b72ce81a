/*
 * Contract for objects identified by a string Guid, with an IsEmpty flag.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public interface IIdentifiableObj : ITypedObject
    {
        bool IsEmpty { get; }
        string Guid { get; }
    }
}
