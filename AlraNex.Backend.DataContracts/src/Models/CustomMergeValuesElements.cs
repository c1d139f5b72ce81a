/*
 * Groups a list of sections under a Guid string. Sections starts as an empty list, so it is never
 * null unless the setter assigns null.
 */
using System;
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models
{
    public class CustomMergeValuesElements
    {
        private string _guid;
        private List<CustomMergeValuesSections> _sections = new List<CustomMergeValuesSections>();
        

        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public List<CustomMergeValuesSections> Sections
        {
            get { return _sections; }
            set { _sections = value; }
        }
    }
}
