/*
 * Data holder for an operation: alias, behavior and code text, return type, visibility, parent id,
 * and a list of Parameter records. ClassifierID is a string here, unlike the int in Attribute and
 * Element.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class Method : NamedElement
    {
        public string Alias { get; set; }

        public string Behavior { get; set; }

        public string Code { get; set; }

        public string ClassifierID { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// Starts null until it is assigned.
        /// </summary>
        public IList<Parameter> Parameters { get; set; }

        public int ParentID { get; set; }

        public string ReturnType { get; set; }

        public string Stereotype { get; set; }

        public string Visibility { get; set; }

        public string StereotypeEx { get; set; }

        public Method()
        {
            ObjType = ObjectType.otMethod;
        }
    }
}
