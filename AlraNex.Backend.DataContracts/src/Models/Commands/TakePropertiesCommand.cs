/*
 * Command data naming a parent element by guid, lists of property and tagged value names, and a
 * branch.
 */
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
    using DiffAndMerge.DataContracts.Model.Branches;

    public class TakePropertiesCommand
    {
        public string ParentElementGuid { get; set; }
        public List<string> Properties { get; set; }
        public List<string> TaggedValues { get; set; }
        public Branch Branch { get; set; }
    }
}
