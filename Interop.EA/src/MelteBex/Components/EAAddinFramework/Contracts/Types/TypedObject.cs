namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Base object type including type
    /// </summary>
    public class TypedObject : Identifier
    {
        /// <summary>
        /// Returns the specific type of the object
        /// </summary>
        /// <remarks>Must be set in constructor of inherited class</remarks>
        public ObjectType ObjType { get; set; }
    }
}
