/*
 * Contract exposing private and public saved filter sets. Only private filters can be saved or
 * deleted, per filter target, and each of these calls returns a status value.
 */
using Newtonsoft.Json;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface IUserSavedFiltersService
    {
        UserSavedFilters PrivateFilters { get; }
        UserSavedFilters PublicFilters { get; }
        SaveFilterStatus SavePrivateFilter(UserSavedFilter.FilterTarget filterTarget, UserSavedFilter userSavedFilter);
        DeleteFilterStatus DeletePrivateFilter(UserSavedFilter.FilterTarget filterTarget, UserSavedFilter userSavedFilter);
    }
}
