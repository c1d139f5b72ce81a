/*
 * Wraps an integer exit code, serialized as exitCode, which defaults to 0.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	[DataContract]
	public class ExitCodeCommand
	{
		private int _exitCode;

		[DataMember(Name = "exitCode")]
		public int ExitCode
		{
			get { return _exitCode; }
			set { _exitCode = value; }
		}
	}
}
