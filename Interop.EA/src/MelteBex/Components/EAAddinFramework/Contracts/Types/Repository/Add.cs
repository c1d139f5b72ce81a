namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    /// <summary>
    /// Request message to add an element to the repository
    /// </summary>
    public class Add : AddBase
    {
        /// <summary>
        /// Guid of the parent of the new element
        /// </summary>
        public string ParentGuid { get; set; }
        /// <summary>
        /// ObjectType of the parent element
        /// </summary>
        public ObjectType ParentObjType { get; set; }
        /// <summary>
        /// ObjectType of the new element
        /// </summary>
        public ObjectType NewObjType { get; set; }
    }
}
