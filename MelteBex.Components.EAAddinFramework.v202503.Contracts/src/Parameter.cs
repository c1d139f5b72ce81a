/*
 * Data holder for an operation parameter: alias, kind, default, type, const flag, notes and
 * stereotype, plus an OperationID.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class Parameter : NamedElement
    {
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

        /// <summary>
        /// Sets ObjType to otParameter so that conversions carry the kind.
        /// </summary>
        public Parameter()
        {
            ObjType = ObjectType.otParameter;
        }
    }
}
