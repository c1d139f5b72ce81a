/*
 * Pairs an EAObject to update with the options for its sub-items.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public class ObjUpdate
    {
        public EAObject Object { get; set; }

        public ItemOptions SubItemOptions { get; set; }
    }
}
