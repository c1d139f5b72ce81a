/*
 * Contract that gets and replaces the active session context, and loads a session from a file with
 * optional stripping of its output configuration.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface ISessionService
    {
        IAlraNexSession GetActiveSessionContext();

        void SetActiveSessionContext(IAlraNexSession sessionContext);

        IAlraNexSession LoadSessionFromFile(string fileName, bool stripOutputConfiguration);
    }
}
