/*
 * Contract for a handler of one kind of model source. IsApplicable tells whether it handles a
 * connection string. The other members fill and check ModelSourceInfo, and load or update
 * ModelData through an intermediate repository. The interface itself fixes no call order.
 */
using AlraNex.DiffAndMerge.DataContracts;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ModelViews;

namespace AlraNex.ModelSourceConnector.Contract;

public interface IModelSourceValidator
{
	ModelSourceInfo ModelSourceInfo { get; }

	bool CanEstablishConnection(
		string connectionString,
		out string errorMessage);

	ModelData GetUmlFacadeFactory(
		ViewFilter viewFilter,
		ReadOptions options,
		IIntermediateRepository repository,
		ConnectionMode mode);

	bool IsApplicable(string connectionString);

	void LoadModelInternalProfiles(
		string connectionString,
		IIntermediateRepository repository,
		ConnectionMode mode);
	ObjectId PrepareOutput(
		ModelSourceInfo modelSourceInfoA,
		IIntermediateRepository repository);

	ModelData UpdateUmlFacadeFactory(
		ModelData originalModel,
		ObjectId baseModelId,
		string connectionString,
		ConnectionMode mode);

	/// <summary>
	/// Reports a failure as a returned Exception object rather than throwing it, unlike
	/// CanEstablishConnection's bool plus message.
	/// </summary>
	Exception ValidateConnection(
		ConnectionMode mode);

	void InitModelSourceInfo(string connectionString);
}
