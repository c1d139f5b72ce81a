/*
 * Serializable data contract that implements IPropertyVm for one property. Alongside the
 * property's identifier, name and whether it is set, it carries the current value and the base
 * value. It also holds the display fields for an HTML preview, brush, diff state and tooltip, each
 * a data member.
 */
using System.Runtime.Serialization;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    [DataContract]
    public class PropertyDiffVm : IPropertyVm
    {
        #region IPropertyVm

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string BaseValue { get; set; }
        [DataMember]
        public string HtmlPreviewValue { get; set; }
        [DataMember]
        public string Brush { get; set; }
        [DataMember]
        public string DiffState { get; set; }
        [DataMember]
        public string ToolTip { get; set; }
        [DataMember]
        public PropertyIdentifier Id { get; set; }
        [DataMember]
        public bool IsSet { get; set; }

        #endregion
    }
}
