/*
 * Contract returning the active session's state and the list of model type selection view models.
 */
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface IUserSessionService
    {
         SessionState GetActiveSessionState();
         List<ModelTypeSelectionVm> GetModelTypeVms();
    }
}
