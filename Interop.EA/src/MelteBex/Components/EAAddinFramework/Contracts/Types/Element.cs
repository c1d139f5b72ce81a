namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Message holding information about a modelelement
    /// </summary>
    /// <remarks><term>Attention!</term><para>Will hold the attributes (if that element has) of that element in <see href="https://sparxsystems.com/resources/user_guides/16.0/ws_getuserguide.html">EA terminology</see>, i.e. an element with <see cref="ObjectType"/>otElement can have a collection of atributes, OR if the <see cref="ObjectType"/> is otAttribute, the corresponding message will be used.</para></remarks>
    public class Element : NamedElement
    {
        /// <summary>
        /// Alias attribute of the element (FQN)
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// Each element could have 0..x attributes, if the type of element is not otAttribute.
        /// </summary>
        public GuidCollection Attributes { get; set; }
        /// <summary>
        /// Optional attribute to reference a other Element
        /// </summary>
        public int ClassifierID { get; set; }
        /// <summary>
        /// Each element may have 0..x collections of connectors (Associations, checkout the <see cref="ObjectType"/>s).
        /// </summary>
        public GuidCollection Connectors { get; set; }
        /// <summary>
        /// Each Element may have 0..x diagrams (i.e. package diagrams, class diagrams, composite diagrams, etc.)
        /// </summary>
        public GuidCollection Diagrams { get; set; }
        /// <summary>
        /// Each element may have 0..x elements assigned below (i.e. package or composite structure (klass))
        /// </summary>
        public GuidCollection Elements { get; set; }
        /// <summary>
        /// Every element may have a string describing the element or its associations etc. Test decription.
        /// </summary>
        /// <remarks>Please bear in mind, that EA used RTF as a mark up language.</remarks>
        public string Notes { get; set; }
        /// <summary>
        /// If applied, the metatype
        /// </summary>
        public string MetaType { get; set; }
        /// <summary>
        /// Each element could have 0..x methods, if the type of element is not otMethod.
        /// </summary>
        public GuidCollection Methods { get; set; }
        /// <summary>
        /// Each element must have a parent package, where it resides in. There might be elements along the way (composite structure)
        /// </summary>
        public int PackageID { get; set; }
        /// <summary>
        /// The parent's id of the element. Might be an element or a package.
        /// </summary>
        /// <remarks>Elements typed attribute, connector, method etc. will always have the ParentID of an element of type element or package. Transitivity is not supported.</remarks>
        public int ParentID { get; set; }
        /// <summary>
        /// An element has always a status, i.e. proposed, mandatory, etc.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// An element can have a stereotype attribute, i.e. entity, <<global>> or something like that
        /// </summary>
        public string Stereotype { get; set; }
        /// <summary>
        /// If subtype is not 0, then the element has a subtype.
        /// </summary>
        /// <remarks>
        /// <term>Attention!</term> The subtype might be an element or a package. Which are only granzresponses to point into the direction of an element in case of indirection.
        /// </remarks>
        public int Subtype { get; set; }
        /// <summary>
        /// Each element can have a type (i.e. DataType or others)
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Date of last modification in UTC format
        /// </summary>
        public string UTCModified { get; set; }
        /// <summary>
        /// Date of the creation in UTC format
        /// </summary>
        public string UTCCreated { get; set; }
        /// <summary>
        /// Locked attribute, which can ensure, that a read-only element will not be changed, no atribities added, no methods added, etc.
        /// </summary>
        public bool Locked { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string StereotypeEx { get; set; }
        /// <summary>
        /// Marks the element as composite, example DataTypes
        /// </summary>
        public bool IsComposite { get; set; }
        /// <summary>
        /// Name of the composite diagram name or empty string if not set
        /// </summary>
        public string CompositeDiagram { get; set; }


        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="Element"/> class
        /// </summary>
        public Element()
        {
            // Element starts as otElement, and the same class is described as carrying attributes
            // too, so a caller that sends an attribute must set ObjType to otAttribute after
            // construction. Otherwise the reference built by ToIdItem or ToGuidItem is tagged as a
            // plain element. The collections here (Attributes, Connectors, Diagrams, Elements,
            // Methods) are not initialised and stay null until they are assigned.
            ObjType = ObjectType.otElement;
        }
    }
}
