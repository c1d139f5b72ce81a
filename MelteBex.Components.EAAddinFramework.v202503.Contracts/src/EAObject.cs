/*
 * Wraps one repository object of six possible kinds, with one property per kind, and reports which
 * one is filled. ObjCase and IdentifiableObj read the properties in the same fixed order, so when
 * more than one is set the first wins: Attribute, Element, Diagram, Package, Method, Connector.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class EAObject
    {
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
        /// Returns None when every property is null; the EAObject conversions in TypeExtensions
        /// switch on this value.
        /// </summary>
        public ObjOneofCase ObjCase
        {
            get
            {
                if (Attribute != null)
                    return ObjOneofCase.Attribute;
                if (Element != null)
                    return ObjOneofCase.Element;
                if (Diagram != null)
                    return ObjOneofCase.Diagram;
                if (Package != null)
                    return ObjOneofCase.Package;
                if (Method != null)
                    return ObjOneofCase.Method;
                if (Connector != null)
                    return ObjOneofCase.Connector;

                return ObjOneofCase.None;
            }
        }

        public Attribute Attribute { get; set; }

        public Element Element { get; set; }

        public Diagram Diagram { get; set; }

        public Repository.Package Package { get; set; }

        public Method Method { get; set; }

        public Connector Connector { get; set; }

        /// <summary>
        /// Returns the same object that ObjCase picks, typed as IIdentifiableObj, or null when all
        /// six are null.
        /// </summary>
        public IIdentifiableObj IdentifiableObj
        {
            get
            {
                if (Attribute != null)
                    return Attribute;
                if (Element != null)
                    return Element;
                if (Diagram != null)
                    return Diagram;
                if (Package != null)
                    return Package;
                if (Method != null)
                    return Method;
                if (Connector != null)
                    return Connector;

                return null;
            }

        }
    }
}
