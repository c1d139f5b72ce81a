/*
 * Pairs an EAObject with ItemOptions for its sub-items; both start null.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public class ObjUpdate
    {
        public EAObject Object { get; set; }

        public ItemOptions SubItemOptions { get; set; }
    }
}
