/*
 * Data contract with two flags, serialized under the names hasRepository and hasAnyComponent.
 */
using System.Runtime.Serialization;

namespace AlraNex.Packager
{ 
    [DataContract]
    public class PackagerInfo
    {
        [DataMember(Name = "hasRepository")]
        public bool HasRepository{ get; set; }

        [DataMember(Name = "hasAnyComponent")]
        public bool HasAnyComponent { get; set; }
    }
}
