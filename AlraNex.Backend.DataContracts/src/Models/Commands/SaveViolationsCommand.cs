/*
 * Carries the path where violations are saved, serialized as savePath.
 */
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	[DataContract]
	public class SaveViolationsCommand
	{
		private string _savePath;

		[DataMember(Name = "savePath")]
		public string SavePath
		{
			get { return _savePath; }
			set { _savePath = value; }
		}
	}
}
