/*
 * Declares getting or creating the UI configuration for a session, storing it back, and reading
 * the active session state.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;

namespace AlraNex.Backend.DataContracts.Interfaces
{
	public interface IUserSessionService
	{
		DiffMergeUiConfiguration GetOrCreateConfig(IAlraNexSession activeSession);

		void PutConfiguration(DiffMergeUiConfiguration configuration);
		
		SessionState GetActiveSessionState();

		/// <summary>
		/// This overload also takes a dictionary of cached objects keyed by string.
		/// </summary>
		SessionState GetActiveSessionState(Dictionary<string, object> cachedObjects);
	}
}
