/*
 * Serializable set of three display switches; the constructor turns IncludeAllChildElements on,
 * while the other two start false.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models;

[DataContract]
public class DisplayFlags
{
	public DisplayFlags()
	{
		IncludeAllChildElements = true;
	}

	[DataMember]
	public bool HideGraphicalChanges { get; set; }

	[DataMember]
	public bool OnlyMatchingChildElements { get; set; }

	[DataMember]
	public bool IncludeAllChildElements { get; set; }
}
