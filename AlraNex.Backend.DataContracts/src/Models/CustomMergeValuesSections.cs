/*
 * Names a section and holds its property/value entries. Values starts as an empty list that
 * callers can fill directly through the getter.
 */
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models
{
    public class CustomMergeValuesSections
    {
        private string _section;
        private List<CustomMergeValue> _values = new List<CustomMergeValue>();
        
        public string Section
        {
            get { return _section; }
            set { _section = value; }
        }

        public List<CustomMergeValue> Values
        {
            get { return _values; }
            set { _values = value; }
        }
    }
}
