/*
 * Setting entry whose description, example and options are written to JSON under
 * underscore-prefixed names.
 */
using Newtonsoft.Json;

namespace AlraNex.Backend.DataContracts.Models
{
	public class SettingPair
	{
		public string Key { get; set; }
		public object Value { get; set; }

		[JsonProperty("_description")]
		public string Description { get; set; }

		[JsonProperty("_example")]
		public string Example { get; set; }

		[JsonProperty("_options")]
		public string Options { get; set; }

		/// <summary>
		/// Lets Newtonsoft.Json create an instance before it fills the properties.
		/// </summary>
		public SettingPair()
		{
		}

		/// <summary>
		/// Value is typed object, but this constructor stores a string.
		/// </summary>
		public SettingPair(string key, string value, string description = null, string example = null, string options = null)
		{
			this.Key = key;
			this.Value = value;
			this.Description = description;
			this.Example = example;
			this.Options = options;
		}
	}
}
