/*
 * Two flags, RemoveMissing and AddNew, for how sub-items are handled.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public class ItemOptions
    {
        public bool RemoveMissing { get; set; }

        public bool AddNew { get; set; }
    }
}
