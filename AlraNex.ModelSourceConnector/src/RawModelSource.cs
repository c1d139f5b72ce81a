using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Raw;
using Microsoft.Extensions.Logging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;

/// <summary>
/// Raw model files, given either as a plain ".rawumm" path or as a zip entry in the form
/// "archive.zip!entry.rawumm".
/// </summary>
internal class RawModelSource : ModelSourceBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RawModelSource"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    public RawModelSource(ILogger logger) : base(logger)
    {
        ModelSourceInfo.ModelSchema = "rawumm://";
        ModelSourceInfo.TypeDescription = "Raw Model data";
        ModelSourceInfo.ModelSourceFlag = ModelSources.XmiFile;
        ModelSourceInfo.VisibleInUI = true;
    }

    /// <summary>
    /// Determines whether the specified model source is applicable.
    /// </summary>
    /// <param name="connectionString">The model source.</param>
    /// <returns>
    ///   <c>true</c> if the specified model source is applicable; otherwise, <c>false</c>.
    /// </returns>
    public override bool IsApplicable(string connectionString)
        => connectionString.EndsWith(".rawumm", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// This databases (MyUML zip format) can not be validated, because they do not exist
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <returns>
    /// Null
    /// </returns>
    public override Exception? ValidateConnection(ConnectionMode adapter)
        => null;

    /// <summary>
    /// Determines connection type
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    protected override ConnectionDetails ResolveConnectionDetails(string connectionString)
    {
        return ConnectionStringParser.GetConnectionDetails(connectionString);
    }

    /// <summary>
    /// Recreates the internal WeltaTro FileFactory to be used in read mode.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <param name="baseModelId">The base model identifier.</param>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="adapter">The adapter.</param>
    /// <returns>
    /// A new WeltaTro facade
    /// </returns>
    public override ModelData UpdateUmlFacadeFactory(ModelData model, ObjectId baseModelId, string connectionString, ConnectionMode adapter)
    {
        Logger.LogDebug("Creating Raw Writer");
        var writer = new ReadRawWriter(connectionString);
        Logger.LogDebug("Created Raw Writer");
        var facade = WeltaTroFacadeFactory.CreateFacade(model.WeltaTroFacade.ModelView, false);
        Logger.LogDebug("Created WeltaTro Facade");
        // The update path attaches a ReadRawWriter for the connection string and keeps the
        // caller's baseModelId as base id.
        return new ModelData(new ModelDataBuilder(model)
            .ReadingFrom(facade)
            .WritingTo(writer)
            .WithBaseId(baseModelId));
    }

    /// <summary>
    /// Initializes and returns a new WeltaTro Facade <see cref="IWeltaTroFacade"/> for the MyUml uml Model
    /// </summary>
    /// <param name="viewFilter">The view filter.</param>
    /// <param name="options">The options.</param>
    /// <param name="repository">The repository.</param>
    /// <param name="adapter">The adapter.</param>
    /// <returns>
    /// An <see cref="IWeltaTroFacade"/> the the MyUml model
    /// </returns>
    public override ModelData GetUmlFacadeFactory(ViewFilter? viewFilter, ReadOptions options, IIntermediateRepository repository, ConnectionMode adapter)
    {
        Logger.LogDebug("Loading raw model...");
        // In zip mode, Import is given the entry stream below.
        var reader = new ReadRawReader(ModelSourceInfo.ConnectionDetails.ConnectionString);
        var zipSeparator = '!';
        var baseId = ObjectId.Empty;
        // Zip mode is chosen only when the file-name part of the path contains '!', so a '!' in a
        // directory name alone does not trigger it.
        if (Path.GetFileName(ModelSourceInfo.ConnectionDetails.ConnectionString).Contains(zipSeparator))
        {
            Logger.LogDebug("Loading raw model zip file...");
            // Splits at the last '!'. For example, "C:\m\pack.zip!model.rawumm" gives baseZipPath
            // "C:\m\pack.zip".
            var baseZipPath = ModelSourceInfo.ConnectionDetails.ConnectionString[..ModelSourceInfo.ConnectionDetails.ConnectionString.LastIndexOf(zipSeparator)];
            // Removing baseZipPath leaves "!model.rawumm". Dropping the one-character separator
            // then gives "model.rawumm".
            var zipEntry = ModelSourceInfo.ConnectionDetails.ConnectionString.Replace(baseZipPath, "").Substring(zipSeparator.ToString().Length);
            using (var archive = ZipFile.OpenRead(baseZipPath))
            {
                // The entry must match FullName exactly, case-sensitively. If no entry matches,
                // baseId stays ObjectId.Empty and the view below is built on that empty id.
                var zip = archive.Entries.OfType<ZipArchiveEntry>().FirstOrDefault(a => a.FullName == zipEntry);
                if (zip != null)
                {
                    // The entry stream is read completely inside the using blocks, before the
                    // archive is disposed.
                    using (var stream = zip.Open())
                    {
                        baseId = reader.Import(repository, stream);
                    }
                }
            }
        }
        else
        {
            baseId = reader.Import(repository);
        }
        Logger.LogDebug("Cached Whole Model");
        var view = repository.GetView(baseId, null);
        Logger.LogDebug("Created View");
        var facade = WeltaTroFacadeFactory.CreateFacade(view, false);
        Logger.LogDebug("Created WeltaTro facade");
        return new ModelData(new ModelDataBuilder(repository, facade)
                     .Filtering(viewFilter)
                     .WithBaseId(baseId));
    }
}
