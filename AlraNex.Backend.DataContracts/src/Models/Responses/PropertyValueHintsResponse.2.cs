/*
 * Value hints for a property, given as a sequence of strings together with a separate Total count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class PropertyValueHintsResponse
    {
        [DataMember]
        public IEnumerable<string> Hints { get; set; }
        [DataMember]
        public int Total { get; set; }
    }
}
