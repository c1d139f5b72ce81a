using AlraNex.Backend.DataContracts.Models.UserSavedFilters;

namespace AlraNex.Backend.DataContracts.Interfaces;

/// <summary>
/// Takes care of saving and deleting saved filters.
/// </summary>
public interface IUserSavedFiltersService
{
	UserSavedFilters PrivateFilters { get; }
	UserSavedFilters PublicFilters { get; }

	SaveFilterStatus SavePrivateFilter(UserSavedFilter.FilterTarget filterTarget, UserSavedFilter userSavedFilter);
	void DeletePrivateFilter(UserSavedFilter.FilterTarget filterTarget, UserSavedFilter userSavedFilter);
}
