using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models;

/// <summary>
/// A message for requesting suggestions for a typed property in the frontend,
/// based on the other property values stored in AlraNex.
/// </summary>
[DataContract]
public class PropertyValueHintsQuery
{
	/// <summary>
	/// The property to get a suggestion for.
	/// </summary>
	[DataMember(Name = "propertyName")]
	public string PropertyName { get; set; }

	/// <summary>
	/// A filter expression to limit the possible suggestions.
	/// </summary>
	[DataMember(Name = "filter")]
	public string Filter { get; set; }

	/// <summary>
	/// Current typing mode. Allows to distinguish between query types.
	/// Supported values:
	/// - None / null: Basic mode, queries property values from the whole tree, with optional filtering.
	/// - keyValue: Fetches known settings values.
	/// </summary>
	[DataMember(Name = "mode")]
	public string Mode { get; set; }
}
