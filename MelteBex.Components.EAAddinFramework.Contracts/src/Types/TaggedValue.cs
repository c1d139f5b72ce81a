/*
 * Defines the model object shapes Attribute, Connector, Diagram, Element, Method, Parameter and
 * TaggedValue, all deriving from NamedElement. NamedElement adds a name and tagged values to
 * TypedObject, which adds ObjType to Identifier, so every one of them carries Guid, Id (default
 * -1) and ObjType. Each constructor stamps its own ObjectType, which the TypeExtensions helpers
 * copy into GuidItem and IdItem requests. Child objects are referenced through GuidCollection
 * members or integer id lists rather than held as nested objects.
 */
using System;
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// ClassifierID and ParentID are plain integers. The constructor fixes ObjType to otAttribute,
    /// but the public setter still allows it to be overwritten.
    /// </summary>
    public class Attribute: NamedElement
    {
        public Attribute()
        {
            ObjType = ObjectType.otAttribute;
        }

        public string Alias { get; set; }
        public int ClassifierID { get; set; }
        public string Default { get; set; }
        public string Notes { get; set; }
        public int ParentID { get; set; }
        public string Stereotype { get; set; }
        public string Type { get; set; }
        public string Visibility { get; set; }
        public string StereotypeEx { get; set; }
    }

    /// <summary>
    /// The two ends are referenced by the integers ClientID and SupplierID rather than by GUID,
    /// unlike AddConnector, which uses FromGuid and ToGuid.
    /// </summary>
    public class Connector: NamedElement
    {
        public Connector()
        {
            ObjType = ObjectType.otConnector;
        }

        public string Alias { get; set; }
        public int ClientID { get; set; }
        public int DiagramID { get; set; }

        public string Notes { get; set; }

        public string MetaType { get; set; }
        public int SequenceNo { get; set; }
        public string Stereotype { get; set; }
        public string Subtype { get; set; }
        public int SupplierID { get; set; }
        public string Type { get; set; }
        public string StereotypeEx { get; set; }
    }

    /// <summary>
    /// DiagramLinks and DiagramObjects start as empty integer lists, so they are non-null unless a
    /// caller assigns null.
    /// </summary>
    public class Diagram: NamedElement
    {
        public Diagram()
        {
            ObjType = ObjectType.otDiagram;
        }

        public string Notes { get; set; }

        public string MetaType { get; set; }
        public int PackageID { get; set; }
        public int ParentID { get; set; }
        public string Stereotype { get; set; }
        public string Type { get; set; }
        public string UTCModifiedDate { get; set; }
        public string UTCCreatedDate { get; set; }
        public string StereotypeEx { get; set; }
        public IList<int> DiagramLinks { get; set; } = new List<int>();
        public IList<int> DiagramObjects { get; set; } = new List<int>();
    }

    /// <summary>
    /// The GuidCollection members start null and stay null until filled, so readers must check them
    /// before touching Items. Subtype is an int here, whereas Connector holds it as a string.
    /// </summary>
    public class Element: NamedElement
    {
        public Element()
        {
            ObjType = ObjectType.otElement;
        }

        public string Alias { get; set; }
        public GuidCollection Attributes { get; set; }
        public int ClassifierID { get; set; }
        public GuidCollection Connectors { get; set; }
        public GuidCollection Diagrams { get; set; }
        public GuidCollection Elements { get; set; }
        public string Notes { get; set; }

        public string MetaType { get; set; }
        public GuidCollection Methods { get; set; }
        public int PackageID { get; set; }
        public int ParentID { get; set; }
        public string Status { get; set; }
        public string Stereotype { get; set; }
        public int Subtype { get; set; }
        public string Type { get; set; }
        public string UTCModified { get; set; }
        public string UTCCreated { get; set; }
        public bool Locked { get; set; }
        public string StereotypeEx { get; set; }
        public bool IsComposite { get; set; }
        public string CompositeDiagram { get; set; }
    }

    /// <summary>
    /// ClassifierID is a string here, while Attribute and Element hold it as an int. Parameters
    /// starts null.
    /// </summary>
    public class Method: NamedElement
    {
        public Method()
        {
            ObjType = ObjectType.otMethod;
        }

        public string Alias { get; set; }
        public string Behavior { get; set; }
        public string Code { get; set; }
        public string ClassifierID { get; set; }
        public string Notes { get; set; }
        public IList<Parameter> Parameters { get; set; }
        public int ParentID { get; set; }
        public string ReturnType { get; set; }
        public string Stereotype { get; set; }
        public string Visibility { get; set; }
        public string StereotypeEx { get; set; }
    }

    /// <summary>
    /// Tags is a read-only view of the same list as TaggedValues and is null while TaggedValues is
    /// null. IsEmpty looks only at Guid, so an object with a valid id but no GUID counts as empty,
    /// unlike IdItem, which checks the id.
    /// </summary>
    public class NamedElement: TypedObject, ITaggedObject, IEABaseObj, IEAIdObj, ITypedObject, IIdentifiableObj, INamedElement
    {
        public string Name { get; set; }
        public IList<TaggedValue> TaggedValues { get; set; }

        public IEnumerable<TaggedValue> Tags => TaggedValues;

        public bool IsEmpty => string.IsNullOrEmpty(Guid);

        /// <summary>
        /// Creates the list on first use, then appends each tag in order without checking for
        /// duplicates. A null tags argument throws when enumerated, after the list may already have
        /// been created.
        /// </summary>
        public void AddTaggedValues(IEnumerable<TaggedValue> tags)
        {
            if (TaggedValues == null)
            {
                TaggedValues = new List<TaggedValue>();
            }
            foreach (var item in tags)
            {
                TaggedValues.Add(item);
            }
        }
    }

    /// <summary>
    /// Links to its owning operation through the integer OperationID; ClassifierID is a string, as
    /// in Method.
    /// </summary>
    public class Parameter: NamedElement
    {
        public Parameter()
        {
            ObjType = ObjectType.otParameter;
        }

        public string Alias { get; set; }
        public string ClassifierID { get; set; }
        public string Default { get; set; }
        public bool IsConst { get; set; }
        public string Kind { get; set; }
        public string Notes { get; set; }
        public int OperationID { get; set; }
        public string Stereotype { get; set; }
        public string Type { get; set; }
        public string StereotypeEx { get; set; }
    }

    /// <summary>
    /// As a NamedElement, a tagged value can itself hold TaggedValues. FQName, Notes and Value are
    /// plain strings.
    /// </summary>
    public class TaggedValue: NamedElement
    {
        public TaggedValue()
        {
            ObjType = ObjectType.otTaggedValue;
        }

        public string FQName { get; set; }
        public string Notes { get; set; }
        public string Value { get; set; }
    }
}
