/*
 * Serializes a diagram reference as a guid and a name, each a string kept in a private backing
 * field behind a plain get/set property.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels
{
    [DataContract]
    public class DiagramOccurrence
    {
        private string _guid;
        private string _name;

        [DataMember(Name = "guid")]
        public string Guid
        {
            get => _guid;
            set => _guid = value;
        }

        [DataMember(Name = "name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }
    }
}
