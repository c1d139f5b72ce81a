using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Message holding information about a method
    /// </summary>
    public class Method : NamedElement
    {
        /// <summary>
        ///  Alias attribute of method
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        ///  Behaviour the method executes
        /// </summary>
        public string Behavior { get; set; }
        /// <summary>
        ///  Code instructions ot the method (in the native code of the UML method)
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        ///  Optional reference to another object corresponding to the classifier of the method
        /// </summary>
        public string ClassifierID { get; set; }
        /// <summary>
        ///  Notes about the method
        /// </summary>
        /// <remarks>
        /// Formatted using RTF
        /// </remarks>
        public string Notes { get; set; }
        /// <summary>
        ///  Collection of parameters for that method
        /// </summary>
        public IList<Parameter> Parameters { get; set; }
        /// <summary>
        ///  Id of containing element
        /// </summary>
        public int ParentID { get; set; }
        /// <summary>
        /// Return type, if detailing is allowed and used
        /// </summary>
        public string ReturnType { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string Stereotype { get; set; }
        /// <summary>
        ///  Visibility value for the method
        /// </summary>
        public string Visibility { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string StereotypeEx { get; set; }

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="Method"/> class
        /// </summary>
        public Method()
        {
            // A new Method is tagged otMethod, and Parameters is not initialised, so it stays null
            // until assigned. Code that walks the parameters of a received method has to handle
            // null as well as an empty list.
            ObjType = ObjectType.otMethod;
        }
    }
}
