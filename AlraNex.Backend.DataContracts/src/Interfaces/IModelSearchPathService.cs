/*
 * Declares refreshing the model list, which can be forced through a flag.
 */
namespace AlraNex.Backend.DataContracts.Interfaces;

public interface IModelSearchPathService
{
	void UpdateModelList(bool forceRefresh);
}
