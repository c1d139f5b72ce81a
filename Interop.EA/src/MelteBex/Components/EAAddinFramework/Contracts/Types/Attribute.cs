/*
 * Holds the properties of an EA attribute; the constructor sets the inherited ObjType to
 * otAttribute, so consumers can read the kind of object without a type check.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class Attribute : NamedElement
    {
        public string Alias { get; set; }
        public int ClassifierID { get; set; }
        public string Default { get; set; }
        public string Notes { get; set; }
        public int ParentID { get; set; }
        public string Stereotype { get; set; }
        public string Type { get; set; }
        public string Visibility { get; set; }
        public string StereotypeEx { get; set; }

        public Attribute()
        {
            ObjType = ObjectType.otAttribute;
        }
    }
}
