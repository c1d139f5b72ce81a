/*
 * Declares loading model data from a connection string and a mode; UpdateFactory takes data
 * already read, together with an object id, and returns ModelData.
 */
using AlraNex.DiffAndMerge.DataContracts;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.DataContracts.Interfaces;

public interface IModelLoading
{
	ModelData GetFactory(string connectionString, ConnectionMode mode, IIntermediateRepository repository);

	ModelData UpdateFactory(
		ModelData readModelData,
		ObjectId readObjectId,
		string connectionString,
		ConnectionMode mode);
}
