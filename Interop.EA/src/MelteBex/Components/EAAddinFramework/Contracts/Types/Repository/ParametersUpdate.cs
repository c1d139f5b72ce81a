/*
 * Pairs a parent's GUID string with a sequence of Parameter values in a plain payload object.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public class ParametersUpdate
    {
        private string parentGuid;
        /// <summary>
        /// The sequence is stored as given and is not copied, so a lazily built sequence is
        /// evaluated again on each enumeration; the field is null until it is set.
        /// </summary>
        private IEnumerable<Parameter> parameters;
        public string ParentGuid
        {
            get
            {
                return this.parentGuid;
            }
            set
            {
                this.parentGuid = value;
            }
        }
        public IEnumerable<Parameter> Parameters
        {
            get
            {
                return this.parameters;
            }
            set
            {
                this.parameters = value;
            }
        }
    }
}
