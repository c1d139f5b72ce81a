/*
 * Holds one of six kinds of EA object, each in its own property, as a one-of union. ObjCase and
 * IdentifiableObj both check the properties in the same fixed order: Attribute, Element, Diagram,
 * Package, Method, Connector. Each reports the first one that is not null. If several are set, the
 * one earlier in that order wins; if none is set, ObjCase is None and IdentifiableObj is null.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class EAObject
    {
        /// <summary>
        /// The case values are fixed numbers, with None = 0, which is also the default value of an
        /// unset enum.
        /// </summary>
        public enum ObjOneofCase
        {
            None = 0,
            Attribute = 1,
            Element = 2,
            Diagram = 3,
            Package = 4,
            Method = 5,
            Connector = 6,
        }

        /// <summary>
        /// Example: with both Element and Connector set, this returns Element, because Element is
        /// checked first.
        /// </summary>
        public ObjOneofCase ObjCase
        {
            get
            {
                if (Attribute != null)
                {
                    return ObjOneofCase.Attribute;
                }
                else if (Element != null)
                {
                    return ObjOneofCase.Element;
                }
                else if (Diagram != null)
                {
                    return ObjOneofCase.Diagram;
                }
                else if (Package != null)
                {
                    return ObjOneofCase.Package;
                }
                else if (Method != null)
                {
                    return ObjOneofCase.Method;
                }
                else if (Connector != null)
                {
                    return ObjOneofCase.Connector;
                }
                else return ObjOneofCase.None;
            }
        }
        public Attribute Attribute { get; set; }
        public Element Element { get; set; }
        public Diagram Diagram { get; set; }
        public Repository.Package Package { get; set; }
        public Method Method { get; set; }
        public Connector Connector { get; set; }

        /// <summary>
        /// Returns the same object that ObjCase selects, typed as IIdentifiableObj; a new kind has
        /// to be added to both chains, in the same order, or the two will disagree.
        /// </summary>
        public IIdentifiableObj IdentifiableObj
        {
            get
            {
                if (Attribute != null)
                {
                    return Attribute;
                }
                else if (Element != null)
                {
                    return Element;
                }
                else if (Diagram != null)
                {
                    return Diagram;
                }
                else if (Package != null)
                {
                    return Package;
                }
                else if (Method != null)
                {
                    return Method;
                }
                else if (Connector != null)
                {
                    return Connector;
                }
                else return null;
            }
        }
    }
}
