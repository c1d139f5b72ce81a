/*
 * Holds one property identifier paired with its string value, the innermost entry of the nested
 * custom merge value structure.
 */
namespace AlraNex.Backend.DataContracts.Models
{
    public class CustomMergeValue
    {
        private string _propertyId;
        private string _value;


        public string PropertyId
        {
            get { return _propertyId; }
            set { _propertyId = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

    }
}
