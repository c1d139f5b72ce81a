namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Message holding information about a method parameter
    /// </summary>
    public class Parameter : NamedElement
    {
        /// <summary>
        /// Optional alias for the parameter
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// Optional id of an element defining the parameter type
        /// </summary>
        public string ClassifierID { get; set; }
        /// <summary>
        /// Optional value the parameter gets defaulted to
        /// </summary>
        public string Default { get; set; }
        /// <summary>
        /// Is it const
        /// </summary>
        public bool IsConst { get; set; }
        /// <summary>
        /// Potecially the java world doesn't handle disparity. Kind attribute
        /// </summary>
        public string Kind { get; set; }
        /// <summary>
        /// Notes formated using RTF
        /// </summary>
        public string Notes { get; set; }
        /// <summary>
        /// Id of the method to which the parameter belongs to
        /// </summary>
        public int OperationID { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string Stereotype { get; set; }
        /// <summary>
        /// Optional type of the parameter, i.e. void, string, int
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string StereotypeEx { get; set; }

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="Parameter"/> class
        /// </summary>
        public Parameter()
        {
            // Parameter starts as otParameter; its link to the owning method is only the
            // OperationID number, which is not tied to any Method instance.
            ObjType = ObjectType.otParameter;
        }
    }
}
