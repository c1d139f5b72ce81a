/*
 * Declares getting and setting the active session, loading one from a file with optional stripping
 * of the output configuration, and loading a default session.
 */
namespace AlraNex.Backend.DataContracts.Interfaces
{
	public interface ISessionService
	{
		IAlraNexSession GetActiveSessionContext();

		void SetActiveSessionContext(IAlraNexSession sessionContext);
		
		IAlraNexSession LoadSessionFromFile(string fileName, bool stripOutputConfiguration);
		
		void LoadDefaultSession();

		string ExportChangeReportFileName { get; set; }
	}
}
