using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.DiffAndMerge.DataContracts.Result;
#endif
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.DataContracts.Interfaces;

/// <summary>
/// The steps run in the order Diff, then PreMerge, then Validate, then WriteMergedModel; each step
/// takes the context that the step before it produced.
/// </summary>
public interface IDiffAndMergeService
{
	ModelDataCollection LoadModels(IProgress<DiffAndMergeProgress> progress, CancellationToken cancellationToken = default);
  
	IDiffContext Diff(IProgress<DiffAndMergeProgress> progressAction);

	IPreMergeContext PreMerge(IDiffContext diffContext, IProgress<DiffAndMergeProgress> progressAction);

	IPreMergeContext Validate(IPreMergeContext mergeContext, IProgress<DiffAndMergeProgress> progressAction);
	
	bool WriteMergedModel(IPreMergeContext validatedMergeContext, ModelData model, IProgress<DiffAndMergeProgress> progress);

	/// <summary>
	/// Also returns the new base ObjectId through the out parameter.
	/// </summary>
	IConfigurationItem PrepareOutputItem(ISessionService sessionService, string outputFile, out ObjectId newBaseId);
}
