/*
 * Holds up to six kinds of object in separate properties and reports which one is present through
 * ObjCase and IdentifiableObj. Both getters test the properties in the same fixed order:
 * Attribute, Element, Diagram, Package, Method, Connector. If several are set, the first one in
 * that order wins, and the others are ignored by both getters.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class EAObject {
		public enum ObjOneofCase {
			None = 0,
			Attribute = 1,
			Element = 2,
			Diagram = 3,
			Package = 4,
			Method = 5,
			Connector = 6
		}

		/// <summary>
		/// Computed from the properties on every read, since no case value is stored. Setting a
		/// property later can therefore change the answer, and None comes back when all six are
		/// null.
		/// </summary>
		public ObjOneofCase ObjCase {
			get {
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
		/// Returns the same object that ObjCase points to, typed as IIdentifiableObj, or null when
		/// all six are null.
		/// </summary>
		public IIdentifiableObj IdentifiableObj {
			get {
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
