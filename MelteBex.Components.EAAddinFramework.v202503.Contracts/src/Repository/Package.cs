/*
 * Data holder for a package: its own GuidItem Element, GuidCollections of child elements, packages
 * and diagrams, a parent id, a model flag, and timestamps kept as strings.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public class Package : NamedElement
    {
        public GuidItem Element { get; set; }

        public GuidCollection Elements { get; set; }

        public GuidCollection Packages { get; set; }

        public int ParentID { get; set; }

        public bool IsModel { get; set; }

        public string UTCModified { get; set; }

        public string UTCCreated { get; set; }

        public GuidCollection Diagrams { get; set; }

        public Package()
        {
            ObjType = ObjectType.otPackage;
        }
    }
}
