using System.Collections.Immutable;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml;
using NLog;

namespace AlraNex.Backend.Implementation.Utils;

/// <summary>
/// Builds and refreshes the UML facade factory that reads model content; both methods reset the
/// baseline read and write model sources before asking for the allowed sources, so each call starts
/// from the same baseline.
/// </summary>
public class WeltaTroModelLoading : IModelLoading
{
	/// <summary>
	/// create fresh model factory
	/// </summary>
	/// <param name="connectionString">connection string</param>
	/// <param name="mode">single file, split model or split model with shared packages</param>
	/// <param name="repository">repository that provides resource data</param>
	/// <returns>CreateNew factory to read model content</returns>
	public ModelData GetFactory(string connectionString, ConnectionMode mode, IIntermediateRepository repository)
	{
		var preLoadPackages = new Identifier[] { };
		// The baseline must be set before GetAllAllowedModelSources runs, because that call
		// combines it into the result handed to the factory; reading allows databases, extended
		// eap files and any XMI file.
		SessionFileManager.SetBaselineAllowedModelSourcesRead(ModelSources.EaDbms |
		                                                      ModelSources.EaFile |
		                                                      ModelSources.RawUmM);
		// Writing is limited to databases and extended eap files; XMI files are read-only.
		SessionFileManager.SetBaselineAllowedModelSourcesWrite(ModelSources.EaDbms | ModelSources.EaFile);

		// The allowed sources are always taken for the Head branch, whatever the mode.
		var allowedModelSources = SessionFileManager.GetAllAllowedModelSources(Branch.Base);

		return WeltaTroFactoryHelper.GetUmlFacadeFactory(connectionString, preLoadPackages,
			allowedModelSources, ReadOptions.Default, mode, repository);
	}

	/// <summary>
	/// update factory with new object id
	/// </summary>
	/// <param name="readModelData">current model data</param>
	/// <param name="readObjectId">new container objectId</param>
	/// <param name="connectionString">connection string for db readers</param>
	/// <param name="mode">connection mode (only for ea/eap readers) single file, split model or split model with shared packages</param>
	/// <returns>updated factory to read model content</returns>
	public ModelData UpdateFactory(ModelData readModelData, ObjectId readObjectId,
		string connectionString, ConnectionMode mode)
	{
		// Same baseline as in GetFactory, set again so an update does not depend on a previous
		// GetFactory call.
		SessionFileManager.SetBaselineAllowedModelSourcesRead(ModelSources.EaDbms |
		                                                      ModelSources.EaFile |
		                                                      ModelSources.RawUmM);
		SessionFileManager.SetBaselineAllowedModelSourcesWrite(ModelSources.EaDbms | ModelSources.EaFile);

		var allowedModelSources = SessionFileManager.GetAllAllowedModelSources(Branch.Base);

		return WeltaTroFactoryHelper.UpdateUmlFactory(readModelData, readObjectId, connectionString,
			allowedModelSources, mode);
	}
}
