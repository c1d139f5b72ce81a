using System;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    /// <summary>
    /// Identifies one element by its guid together with its expanded state, so a restored tree can
    /// reselect the element and reopen it.
    /// </summary>
    public class SelectedElement
    {
        /// <summary>
        /// Guid of the selected element
        /// </summary>
        [DataMember(Name = "guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Is the element expanded
        /// </summary>
        [DataMember(Name = "isExpanded")]
        public bool IsExpanded { get; set; }
    }
}
