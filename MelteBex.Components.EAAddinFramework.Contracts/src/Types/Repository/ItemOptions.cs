/*
 * Holds two flags, RemoveMissing and AddNew, which ObjUpdate carries as SubItemOptions.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class ItemOptions {
		public bool RemoveMissing { get; set; }
		public bool AddNew { get; set; }
	}
}
