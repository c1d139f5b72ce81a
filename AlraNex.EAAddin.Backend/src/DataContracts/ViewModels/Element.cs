/*
 * Wraps a UML named element for serialization, keeping only its guid and a readable name, both
 * copied in the constructor and exposed under the keys guid and name.
 */
using AlraNex.Backend.DataContracts.Utils;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels
{
    [DataContract]
    public class Element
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

        public Element(IMyNamedElement element)
        {
            // The readable name is computed once here, so later changes to the source element do
            // not update this object.
            Name = MyUmlUtils.GetReadableName(element, false, true).Name;
            Guid = element.Guid;
        }
    }
}
