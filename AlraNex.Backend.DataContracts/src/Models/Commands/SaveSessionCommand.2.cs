/*
 * Carries where to save a session, the session XML, and the save type.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class SaveSessionCommand
	{
		private string _filePath;
		private string _sessionXml;
		/// <summary>
		/// Defaults to OnlySessionFile, the first SessionSaveType value, which is 0.
		/// </summary>
		private SessionSaveType _sessionSaveType;

		public string FilePath
		{
			get { return _filePath; }
			set { _filePath = value; }
		}

		public string SessionXml
		{
			get { return _sessionXml; }
			set { _sessionXml = value; }
		}

		public SessionSaveType SessionSaveType
		{
			get { return _sessionSaveType; }
			set { _sessionSaveType = value; }
		}
	}
}
