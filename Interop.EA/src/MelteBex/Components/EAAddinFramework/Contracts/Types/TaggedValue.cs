namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Message holding information about a tagged value
    /// </summary>
    public class TaggedValue : NamedElement
    {
        /// <summary>
        /// FQName (Fully Qualified Name) of the tag
        /// </summary>
        public string FQName { get; set; }
        /// <summary>
        /// Notes attribute formatted using RTF
        /// </summary>
        public string Notes { get; set; }
        /// <summary>
        /// Signifying value of the tag
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="TaggedValue"/> class
        /// </summary>
        public TaggedValue()
        {
            // TaggedValue derives from NamedElement, so it can hold tagged values of its own; its
            // constructor only sets the object type to otTaggedValue.
            ObjType = ObjectType.otTaggedValue;
        }
    }
}
