namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    /// <summary>
    /// Request message to update an object
    /// </summary>
    public class ObjUpdate 
    {
        /// <summary>
        /// The new object
        /// </summary>
        public EAObject Object { get; set; }
        /// <summary>
        /// Tell the AddIn to add missing sub objects
        /// </summary>
        public ItemOptions SubItemOptions { get; set; }
    }
}
