/*
 * Declares read-only access to the user configuration.
 */
using AlraNex.Backend.DataContracts.Models.Configurations;

namespace AlraNex.Backend.DataContracts.Interfaces
{
	public interface IUserConfigurationService
	{
		UserConfiguration Configuration { get; }
	}
}
