/*
 * Describes a tagged value in a diff: its name, current and base value, notes for each, a color, a
 * diff state, an HTML preview and whether it is set. The typed Id is kept out of serialization,
 * and IdString is sent under the name Id instead. Value and BaseValue go out as Tv and TvBase.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    [DataContract]
    public class TaggedValueDiffVm : IPropertyVm
    {
        private string _name;
        private string _value;
        private string _baseValue;
        private PropertyIdentifier _id;
        private string _idString;
        private string _canonicalId;
        private string _tvNotes;
        private string _tvBaseNotes;
        private string _color;
        private string _diffState;
        private string _htmlPreviewValue;
        private bool _isSet;

        [DataMember]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// Serialized as Tv, so clients see that name rather than Value.
        /// </summary>
        [DataMember(Name = "Tv")]
        public string Value
        {
            set => _value = value;
            get => _value;
        }

        [DataMember(Name = "TvBase")]
        public string BaseValue
        {
            set => _baseValue = value;
            get => _baseValue;
        }

        /// <summary>
        /// Excluded so that the wire field named Id carries IdString; the two are separate fields,
        /// and nothing here keeps them in step.
        /// </summary>
        [IgnoreDataMember]
        public PropertyIdentifier Id
        {
            set => _id = value;
            get => _id;
        }

        [DataMember(Name = "Id")]
        public string IdString
        {
            set => _idString = value;
            get => _idString;
        }

        [DataMember]
        public string CanonicalId
        {
            set => _canonicalId = value;
            get => _canonicalId;
        }

        [DataMember]
        public string TvNotes
        {
            get => _tvNotes;
            set => _tvNotes = value;
        }

        [DataMember]
        public string TvBaseNotes
        {
            get => _tvBaseNotes;
            set => _tvBaseNotes = value;
        }

        [DataMember]
        public string Color
        {
            get => _color;
            set => _color = value;
        }

        [DataMember]
        public string DiffState
        {
            get => _diffState;
            set => _diffState = value;
        }

        [DataMember]
        public string HtmlPreviewValue
        {
            get => _htmlPreviewValue;
            set => _htmlPreviewValue = value;
        }

        [DataMember]
        public bool IsSet
        {
            get => _isSet;
            set => _isSet = value;
        }
    }
}
