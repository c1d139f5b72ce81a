/*
 * Pairs a multi-element command with a query, serialized under the names command and query.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	[DataContract]
	public class CommandRequest
	{
		[DataMember(Name = "command")]
		public MultiElementCommand Command;

		[DataMember(Name = "query")]
		public ImpactedElementsQuery Query;
	}
}
