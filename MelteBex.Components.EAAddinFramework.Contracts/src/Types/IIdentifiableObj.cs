/*
 * Combines the type tag of ITypedObject and the IEABaseObj contract with a string Guid.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public interface IIdentifiableObj : ITypedObject, IEABaseObj
    {
        string Guid { get; }
    }
}
