/*
 * Declares key-value settings storage: set, remove, list all pairs, and persist.
 */
using AlraNex.Backend.DataContracts.Models;

namespace AlraNex.Backend.DataContracts.Interfaces
{
	public interface ISettingsBackend
	{
		void Persist();
		void Set(string key, object value);
		List<SettingPair> GetAll();
		void Remove(string key);
	}
}
