using System;
using Newtonsoft.Json;

namespace AlraNex.Backend.DataContracts.Models
{
    /// <summary>
    /// Key value pair for AlraNex settings.
    /// </summary>
    [Serializable]
    public class SettingPair
    {
        private string _key;
        private object _value;
        private string _description;
        private string _example;
        private string _options;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SettingPair()
        {
        }

        /// <summary>
        /// Constructor with setting data.
        /// </summary>
        /// <param name="key">Setting key</param>
        /// <param name="value">Setting value</param>
        /// <param name="description">Setting description</param>
        /// <param name="example">Setting example</param>
        /// <param name="options">Specify possible options for setting (multiple values)</param>
        public SettingPair(string key, string value, string description = null, string example = null, string options = null)
        {
            Key = key;
            // The constructor takes a string, but the property is object, so deserialized or later
            // assigned values may be of any type.
            Value = value;
            Description = description;
            Example = example;
            Options = options;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// With Newtonsoft.Json these three serialize under underscore-prefixed names, while Key
        /// and Value keep their property names.
        /// </summary>
        [JsonProperty("_description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [JsonProperty("_example")]
        public string Example
        {
            get { return _example; }
            set { _example = value; }
        }

        [JsonProperty("_options")]
        public string Options
        {
            get { return _options; }
            set { _options = value; }
        }
    }
}
