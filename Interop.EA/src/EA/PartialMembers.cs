// Members of EA dual interfaces and coclasses that their pieces here lack (the pieces list the
// methods only): the properties the add-in code reads and writes. Marked partial in their pieces.
namespace EA
{
    public partial interface IDualPackage
    {
        /// <summary>
        /// PackageID is the int that GetPackageByID on the repository takes. Packages, Elements and
        /// Diagrams hold the package's contents as Collection objects, read through GetAt with a
        /// short index.
        /// </summary>
        System.DateTime Created { get; set; }
        Collection Diagrams { get; set; }
        /// <summary>
        /// Typed as the Element coclass interface, so the package's element members are reached
        /// through this property and not on the package itself.
        /// </summary>
        Element Element { get; set; }
        Collection Elements { get; set; }
        bool IsModel { get; set; }
        System.DateTime Modified { get; set; }
        string Name { get; set; }
        ObjectType ObjectType { get; set; }
        string PackageGUID { get; set; }
        int PackageID { get; set; }
        Collection Packages { get; set; }
        int ParentID { get; set; }
    }

    public partial interface IDualParameter
    {
        string Alias { get; set; }
        string ClassifierID { get; set; }
        string Default { get; set; }
        bool IsConst { get; set; }
        string Kind { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        /// <summary>
        /// OperationID is an int, the type that GetMethodByID on the repository takes.
        /// </summary>
        int OperationID { get; set; }
        string ParameterGUID { get; set; }
        string Stereotype { get; set; }
        string StereotypeEx { get; set; }
        Collection TaggedValues { get; set; }
        string Type { get; set; }
    }

    public partial interface IDualTaggedValue
    {
        /// <summary>
        /// Tagged values carry PropertyID and PropertyGUID, not the TagID and TagGUID of attribute,
        /// connector and method tags. Code that handles both kinds therefore cannot read their ids
        /// through one member name.
        /// </summary>
        int ElementID { get; set; }
        string FQName { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        string PropertyGUID { get; set; }
        int PropertyID { get; set; }
        string Value { get; set; }
    }

    public partial interface IDualMethodTag
    {
        string FQName { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        ObjectType ObjectType { get; set; }
        string TagGUID { get; set; }
        int TagID { get; set; }
        string Value { get; set; }
    }

    public partial interface IDualParamTag
    {
        /// <summary>
        /// A parameter tag has no Name member: its name is read through Tag, and its GUID through
        /// PropertyGUID.
        /// </summary>
        string FQName { get; set; }
        string PropertyGUID { get; set; }
        string Tag { get; set; }
        string Value { get; set; }
    }

    public partial class RepositoryClass
    {
        /// <summary>
        /// Each property is declared virtual extern with no body, giving only the signature;
        /// virtual lets a derived type override it. These seven getters match IDualRepository's
        /// properties one for one, read-only there as here.
        /// </summary>
        public virtual extern Collection Models { get; }
        public virtual extern string ConnectionString { get; }
        public virtual extern string InstanceGUID { get; }
        public virtual extern string ProjectGUID { get; }
        public virtual extern int LibraryVersion { get; }
        public virtual extern EAEditionTypes EAEdition { get; }
        public virtual extern EAEditionTypes EAEditionEx { get; }
    }

    public partial class ElementClass
    {
        /// <summary>
        /// Each property matches one on IDualElement in name, type and accessors, covering that
        /// interface's full property list.
        /// </summary>
        public virtual extern string Alias { get; set; }
        public virtual extern Collection Attributes { get; set; }
        public virtual extern int ClassifierID { get; set; }
        public virtual extern object CompositeDiagram { get; set; }
        public virtual extern Collection Connectors { get; set; }
        public virtual extern System.DateTime Created { get; set; }
        public virtual extern Collection Diagrams { get; set; }
        public virtual extern string ElementGUID { get; set; }
        public virtual extern int ElementID { get; set; }
        public virtual extern Collection Elements { get; set; }
        public virtual extern bool IsComposite { get; set; }
        public virtual extern bool Locked { get; set; }
        public virtual extern string MetaType { get; set; }
        public virtual extern Collection Methods { get; set; }
        public virtual extern System.DateTime Modified { get; set; }
        public virtual extern string Name { get; set; }
        public virtual extern string Notes { get; set; }
        public virtual extern ObjectType ObjectType { get; set; }
        public virtual extern int PackageID { get; set; }
        public virtual extern int ParentID { get; set; }
        public virtual extern string Status { get; set; }
        public virtual extern string Stereotype { get; set; }
        public virtual extern string StereotypeEx { get; set; }
        public virtual extern int Subtype { get; set; }
        public virtual extern Collection TaggedValues { get; set; }
        public virtual extern string Type { get; set; }
    }

    public partial class PackageClass
    {
        /// <summary>
        /// Matches the properties of the IDualPackage part above one for one, with the same types
        /// and get and set accessors.
        /// </summary>
        public virtual extern System.DateTime Created { get; set; }
        public virtual extern Collection Diagrams { get; set; }
        public virtual extern Element Element { get; set; }
        public virtual extern Collection Elements { get; set; }
        public virtual extern bool IsModel { get; set; }
        public virtual extern System.DateTime Modified { get; set; }
        public virtual extern string Name { get; set; }
        public virtual extern ObjectType ObjectType { get; set; }
        public virtual extern string PackageGUID { get; set; }
        public virtual extern int PackageID { get; set; }
        public virtual extern Collection Packages { get; set; }
        public virtual extern int ParentID { get; set; }
    }

    public partial class ParameterClass
    {
        /// <summary>
        /// Matches the IDualParameter properties above one for one, including ClassifierID typed as
        /// a string.
        /// </summary>
        public virtual extern string Alias { get; set; }
        public virtual extern string ClassifierID { get; set; }
        public virtual extern string Default { get; set; }
        public virtual extern bool IsConst { get; set; }
        public virtual extern string Kind { get; set; }
        public virtual extern string Name { get; set; }
        public virtual extern string Notes { get; set; }
        public virtual extern ObjectType ObjectType { get; set; }
        public virtual extern int OperationID { get; set; }
        public virtual extern string ParameterGUID { get; set; }
        public virtual extern string Stereotype { get; set; }
        public virtual extern string StereotypeEx { get; set; }
        public virtual extern Collection TaggedValues { get; set; }
        public virtual extern string Type { get; set; }
    }

    public partial class ParamTagClass
    {
        /// <summary>
        /// Matches the four IDualParamTag properties above, including Tag in place of a Name.
        /// </summary>
        public virtual extern string FQName { get; set; }
        public virtual extern string PropertyGUID { get; set; }
        public virtual extern string Tag { get; set; }
        public virtual extern string Value { get; set; }
    }

    public partial class CollectionClass
    {
        /// <summary>
        /// Count is short and read-only, matching IDualCollection.Count.
        /// </summary>
        public virtual extern short Count { get; }
    }
}
