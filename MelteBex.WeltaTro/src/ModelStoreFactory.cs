/*
 * Creates a new ConcurrentDictionaryStore as the IModelStore on each call.
 */
using MelteBex.WeltaTro.ModelStores;

namespace MelteBex.WeltaTro;
public class ModelStoreFactory
{
	public static IModelStore GetModelStore()
	{
		return new ConcurrentDictionaryStore();
	}
}
