/*
 * Opens EA database connections and picks matching readers, writers and converters. Permission for
 * ModelSources.EaRepository selects the whole-model variant, and its absence selects the UML-only
 * variant. Each public entry point opens a fresh connection from ConnectionInfo and creates a
 * reader on it. It then loads EA profiles into the repository's profile store before reading the
 * model, so the profiles are in place when repository.Read converts the data. Read hands back a
 * base id, and a facade is built over the repository view for that id.
 */
using System.Data.Common;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.ModelViews;


namespace AlraNex.ModelSourceConnector
{
  public class EaFileConnectionService
  {
    private readonly IAllowedModelSourceResolver mAllowedModelSourceResolver;

    public EaFileConnectionService(IAllowedModelSourceResolver allowedModelSourceResolver)
    {
      mAllowedModelSourceResolver = allowedModelSourceResolver;
    }

    /// <summary>
    /// The whole-model reader is chosen by read permission alone. GetEaDbWriter checks write
    /// permission separately, so a whole-model reader can sit beside a UML-only writer.
    /// </summary>
    public IEaDbReader GetEaDbReader(string providerName, DbConnection repositorySourceConnection)
    {
      if (mAllowedModelSourceResolver.IsReadAllowed(ModelSources.EaRepository))
        return EaDbReaderFactory.WholeModel(providerName, repositorySourceConnection);

      return EaDbReaderFactory.UmlModel(providerName, repositorySourceConnection);
    }

    public EaDbWriterBase GetEaDbWriter(string providerName, DbConnection repositorySourceConnection)
    {
      if (mAllowedModelSourceResolver.IsWriteAllowed(ModelSources.EaRepository))
        return new WholeModelEaDbWriter(providerName, repositorySourceConnection, EaConverterFactory.WholeModelToEaDb);
      else
        return new UmlEaDbWriter(providerName, repositorySourceConnection, EaConverterFactory.UmlToEaDb);
    }

    /// <summary>
    /// Uses the same read check as GetEaDbReader, so the converter matches the reader built for the
    /// same resolver state.
    /// </summary>
    public ConverterBase GetReadConverter(IModelReader readAdapter)
    {
      if (mAllowedModelSourceResolver.IsReadAllowed(ModelSources.EaRepository))
        return EaConverterFactory.EaDbToWholeModel(readAdapter);
      
      return EaConverterFactory.EaDbToUml(readAdapter);
    }

    /// <summary>
    /// The connection and reader are disposed when this method returns, after the model has been
    /// read into the repository. The returned facade works on the repository view.
    /// </summary>
    public IWeltaTroFacade GetWeltaTroFacade(ConnectionInfo connectionInfo, ReadOptions options, IIntermediateRepository repository)
    {
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);
      using var eaWholeModelReader = GetEaDbReader(connectionInfo.ProviderName, connection);
      LoadEAProfileIntoRepository(repository, eaWholeModelReader);

      // The base id returned by Read names the model that has just been loaded. It is used to
      // fetch the view.
      var baseId = repository.Read(GetReadConverter(eaWholeModelReader), options);
      return WeltaTroFacadeFactory.CreateFacade(repository.GetView(baseId), false);
    }

    /// <summary>
    /// Like GetWeltaTroFacade, but it also hands the connection, filter, base id and optional
    /// writer to a ModelDataBuilder.
    /// </summary>
    public ModelData GetModelData(ConnectionInfo connectionInfo, ReadOptions options, ViewFilter viewFilter, IIntermediateRepository repository, ConnectionMode mode = ConnectionMode.Read)
    {
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);
      using var eaWholeModelReader = GetEaDbReader(connectionInfo.ProviderName, connection);
      LoadEAProfileIntoRepository(repository, eaWholeModelReader);
      // Only a connection that writes gets the writer; reading needs none.
      var eadbWriter = mode.HasFlag(ConnectionMode.Write) ? GetEaDbWriter(connectionInfo.ProviderName, connection) : null;

      var baseId = repository.Read(GetReadConverter(eaWholeModelReader), options);
      // The writer goes into the view, so in read mode the view gets null.
      var umlFacade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(baseId, eadbWriter), false);
      var modelData = new ModelDataBuilder(repository, umlFacade)
        .UsingConnection(connection)
        .Filtering(viewFilter)
        .WithBaseId(baseId)
        .WritingTo(eadbWriter);
      return new ModelData(modelData);
    }

    /// <summary>
    /// Only loads the model's internal profiles. No model data is read.
    /// </summary>
    public void LoadEAModelInternalProfiles(ConnectionInfo connectionInfo, IIntermediateRepository repository)
    {
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(connectionInfo);
      using var eaWholeModelReader = GetEaDbReader(connectionInfo.ProviderName, connection);
      LoadEAProfileIntoRepository(repository, eaWholeModelReader);
      connection.Close();
    }

    /// <summary>
    /// Static so it can be called with any open reader. The MDG folder is added only when the
    /// helper returns a non-empty path. Profiles are gathered first and written into the store
    /// last.
    /// </summary>
    public static void LoadEAProfileIntoRepository(IIntermediateRepository repository, IEaDbReader modelReader)
    {
      var eaProfileReader = new EaProfileReader(repository.UmlProfileStore);

      var mdgDir = WeltaTroFactoryHelper.GetMdgTechnologiesPath();
      if (!string.IsNullOrEmpty(mdgDir))
        eaProfileReader.AddMdgTechnologyFolder(mdgDir);

      eaProfileReader.AddEAInternalProfiles(modelReader);
      eaProfileReader.LoadProfilesIntoStore();
    }

  }
}
