/*
 * Carries a log level and a message as strings, serialized as level and message.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	[DataContract]
	public class LogEventCommand
	{
		[DataMember(Name = "level")]
		public string Level;

		[DataMember(Name = "message")]
		public string Message;
	}
}
