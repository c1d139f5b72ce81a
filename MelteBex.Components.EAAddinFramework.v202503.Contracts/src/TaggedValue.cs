/*
 * A tagged value as a named element with a fully qualified name, notes and a string value; its
 * ObjType is otTaggedValue.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class TaggedValue : NamedElement
    {
        public string FQName { get; set; }

        public string Notes { get; set; }

        public string Value { get; set; }

        public TaggedValue()
        {
            ObjType = ObjectType.otTaggedValue;
        }
    }
}
