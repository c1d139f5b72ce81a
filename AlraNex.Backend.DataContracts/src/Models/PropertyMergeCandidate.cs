using System.Runtime.Serialization;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Newtonsoft.Json;

namespace AlraNex.Backend.DataContracts.Models;

/// <summary>
/// A single candidate suggested by the merge wizard for determining how a conflicting property shall be handled.
/// </summary>
[JsonObject(IsReference = false)]
public class PropertyMergeCandidate
{
	/// <summary>
	/// Serialized by Newtonsoft with reference tracking off, so shared instances are written out in
	/// full each time.
	/// </summary>
	[DataMember]
	public PropertyIdentifier Id { get; set; }

	[DataMember]
	public MergeState MergeState { get; set; }

	[DataMember]
	public string Text { get; set; }
}
