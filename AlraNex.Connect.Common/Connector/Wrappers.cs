// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the two models of a sync: the server's items read through the mapping into a MyUml repository
// (ExternalWrapper) and the synchronized package of the EA model (EnterpriseArchitectWrapperBase).
using System.Collections.Concurrent;
using System.Globalization;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Mapping.Converter;
using AlraNex.Connect.Common.Settings;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace AlraNex.Connect.Common.Connector.Contract
{
    /// <summary>Names of the tagged values a synchronized EA package carries.</summary>
    public static class EaConnectorTagName
    {
        public const string projectId = nameof(projectId);
        public const string document = nameof(document);
        public const string collection = nameof(collection);
        public const string revision = nameof(revision);
        public const string defaultParentRole = nameof(defaultParentRole);
        public const string resolveParentRole = nameof(resolveParentRole);
        public const string loadReferenced = nameof(loadReferenced);
        public const string setId = nameof(setId);
        public const string componentId = nameof(componentId);
    }

    /// <summary>A repository and the revision of it read last (and the one frozen as sync base).</summary>
    public class ConnectorModel
    {
        public ConnectorModel(IIntermediateRepository repository)
        {
            Repository = repository;
            Revision = repository.EmptyModel;
        }

        public IIntermediateRepository Repository { get; }
        public ObjectId Revision { get; private set; }
        public ObjectId? FrozenRevision { get; private set; }
        public IModelView View => Repository.GetView(Revision);

        public ObjectId Read(IModelReader reader) => Revision = Repository.Read(reader);

        /// <summary>Keeps the current revision as the state later changes are compared with.</summary>
        public void FreezeModel() => FrozenRevision = Revision;
    }

    /// <summary>Reads a server reader through the mapping (server items to MyUml) into a model.</summary>
    public sealed class ReadConverter
    {
        private readonly ConnectorModel _model;
        private readonly IModelReader _source;
        private readonly Func<IModelReader, IModelReader> _toUml;

        public ReadConverter(ConnectorModel model, IModelReader source, Func<IModelReader, IModelReader> toUml)
        {
            _model = model;
            _source = source;
            _toUml = toUml;
            Converter = toUml(source);
        }

        public IModelReader Converter { get; }

        public ObjectId Run(IModelReader source) => _model.Read(ReferenceEquals(source, _source) ? Converter : _toUml(source));
    }

    public interface IExternalWrapper<T>
    {
        IIntermediateRepository Repository { get; }
        ConnectorModel Model { get; }
        IReaderData<T>? ReaderData { get; }
        IDictionary<string, MatchingRule> UsedMatchingRules { get; }
        Task LoadModelAsync(bool isExportMapping, IIntermediateRepository? repository);
        T GetLocationId(IMyPackage contextPackage);
        IModelReader ConvertToApiFormat(IModelReader umlModel);
        Task<ISet<Identifier>> ExportAsync(IModelReader eaModel, Identifier packageId, bool diagramsOnly);
        void ClearModel();
    }

    /// <summary>A package of a model and what it owns, the package as the only root.</summary>
    public sealed class PackageReader(IModelReader model, Identifier packageId) : ConverterBase(model)
    {
        public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options) => new[] { packageId };

        public override IEnumerable<Identifier> GetRootIdentifiers() => new[] { packageId };

        /// <summary>The object and its references, the owner as the "owner" reference a repository reads (none for the package).</summary>
        public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            Identifier id = intermediateObject.Identifier;
            Identifier owner = SourceRepository.GetOwner(id);
            // Only the ownership reference is replaced: a relationship also points at its owner as its Source.
            IEnumerable<IIntermediateElement> elements = SourceRepository.GetElements(id).Where(e => !(e is IntermediateReference r && r.Source == id && r.Target == owner && r.GroupName is "~Owning" or Consts.IN_OUT_REF_NAME));
            return id == packageId || owner == null ? elements : elements.Prepend(new IntermediateReference(id, owner, Consts.IN_OUT_REF_NAME));
        }
    }

    /// <summary>
    /// The server side of a sync: the connector's reader, converted to MyUml by the connector's
    /// mapping converters, read into the model.
    /// </summary>
    public abstract class ExternalWrapper<T> : IExternalWrapper<T> where T : notnull
    {
        protected readonly IApiConnector<T> _apiConnector;
        protected readonly string _mappingString;
        protected readonly string? _trackerPackageGuid;
        protected readonly T? _unsetId;
        protected readonly IExtendedProgressBarScope? _progressBar;
        protected readonly CancellationToken _cancellationToken;
        protected readonly IDictionary<string, MatchingRule> _usedMatchingRules = new ConcurrentDictionary<string, MatchingRule>();
        protected ConnectorModel _model = new(IntermediateRepositoryFactory.CreateIntermediateRepository());
        protected bool _isExportMapping;
        protected IReaderData<T>? _readerData;

        /// <param name="unsetId">The location id of a package without location tag.</param>
        protected ExternalWrapper(string? trackerPackageGuid, T? unsetId = default, IApiConnector<T> apiConnector = null!, string mappingString = "",
            IExtendedProgressBarScope? progressBar = null, CancellationToken cancellationToken = default)
        {
            _trackerPackageGuid = trackerPackageGuid;
            _unsetId = unsetId;
            _apiConnector = apiConnector ?? throw new ArgumentNullException(nameof(apiConnector));
            _mappingString = mappingString ?? string.Empty;
            _progressBar = progressBar;
            _cancellationToken = cancellationToken;
        }

        public IIntermediateRepository Repository => _model.Repository;
        public ConnectorModel Model => _model;
        public IReaderData<T>? ReaderData => _readerData;
        public IDictionary<string, MatchingRule> UsedMatchingRules => _usedMatchingRules;
        /// <summary>The model converted back to the server's format by SaveToApiConverter.</summary>
        public ObjectId? ApiRevision { get; private set; }

        public abstract Task LoadModelAsync(bool isExportMapping, IIntermediateRepository? repository);

        /// <summary>The server reader of the tracker package (not yet converted).</summary>
        protected abstract IModelReader CreateModelReader();

        protected abstract IModelReader CreateToUmlConverter(IModelReader serverReader);

        protected abstract IModelReader CreateFromUmlConverter(IModelReader umlReader);

        protected abstract string? GetLocationTagValue(IMyPackage contextPackage);

        protected abstract void GeneratePureChangeView();

        protected abstract ApiWriter<T> CreateWriter(bool diagramsOnly);

        /// <summary>
        /// Writes the EA package to the server: what differs from the server's model read last
        /// (in the server's format when SaveToApiConverter made it).
        /// </summary>
        public Task<ISet<Identifier>> ExportAsync(IModelReader eaModel, Identifier packageId, bool diagramsOnly)
        {
            ObjectId server = ApiRevision ?? _model.Revision;
            ObjectId package = Repository.Read(new PackageReader(eaModel, packageId));
            return CreateWriter(diagramsOnly).SaveAsync(Repository, server, package, new SaveOptions { CancellationToken = _cancellationToken });
        }

        public IModelReader ConvertToApiFormat(IModelReader umlModel) => CreateFromUmlConverter(umlModel);

        /// <summary>The package's location (document, set) as server id, the unset id without tag.</summary>
        public T GetLocationId(IMyPackage contextPackage)
        {
            string? value = GetLocationTagValue(contextPackage);
            return string.IsNullOrEmpty(value) ? _unsetId! : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        protected void ReplaceRepository(IIntermediateRepository repository) => _model = new ConnectorModel(repository);

        private IModelReader CreateServerReader()
        {
            IModelReader reader = CreateModelReader();
            _readerData = reader as IReaderData<T>;
            return reader;
        }

        /// <summary>Reads the server's items through the mapping into the model.</summary>
        protected void LoadFromApi(bool isExportMapping)
        {
            _isExportMapping = isExportMapping;
            IModelReader reader = CreateServerReader();
            GetReadConverter(reader).Run(reader);
            GeneratePureChangeView();
        }

        /// <summary>Loads the profiles, then lets the action read the server reader into the model.</summary>
        protected async Task LoadModelInternalAsync(bool isExportMapping, IIntermediateRepository? repository, Func<IModelReader, bool, Task> action)
        {
            if (repository != null)
                ReplaceRepository(repository);
            await new EaProfileReader(Repository.UmlProfileStore).LoadProfilesIntoStoreAsync();
            (Repository as IntermediateRepository)?.InitializeTechnologyViews();
            _isExportMapping = isExportMapping;
            await Task.Run(() => action(CreateServerReader(), isExportMapping), _cancellationToken);
            GeneratePureChangeView();
        }

        protected ReadConverter GetReadConverter(IModelReader modelReader) => new(_model, modelReader, CreateToUmlConverter);

        /// <summary>Converts the current model to the server's format (what an export would send).</summary>
        protected Task SaveToApiConverter() =>
            Task.Run(() => { ApiRevision = Repository.Read(CreateFromUmlConverter(_model.View)); }, _cancellationToken);

        public virtual void ClearModel()
        {
            Repository.Clear();
            _model = new ConnectorModel(Repository);
            _readerData = null;
            ApiRevision = null;
            _usedMatchingRules.Clear();
        }
    }

    /// <summary>The EA side of a sync: the EA model (file or database) read into a MyUml repository.</summary>
    public abstract class EnterpriseArchitectWrapperBase<T>
    {
        protected readonly string _connectionString;
        protected readonly string _trackerPackageGuid;
        protected readonly string _createdByTagName;
        protected readonly string _typeTagName;
        protected readonly string _idTagName;
        protected readonly IFlagSetting _flagSetting;
        protected readonly IExtendedProgressBarScope? _progressBar;
        protected readonly CancellationToken _cancellationToken;
        protected ConnectorModel _model = new(IntermediateRepositoryFactory.CreateIntermediateRepository());

        protected EnterpriseArchitectWrapperBase(string connectionString, string trackerPackageGuid, string createdByTagName, string typeTagName, string idTagName,
            IFlagSetting flagSetting, IExtendedProgressBarScope? progressBar = null, CancellationToken cancellationToken = default)
        {
            _connectionString = connectionString;
            _trackerPackageGuid = trackerPackageGuid;
            _createdByTagName = createdByTagName;
            _typeTagName = typeTagName;
            _idTagName = idTagName;
            _flagSetting = flagSetting;
            _progressBar = progressBar;
            _cancellationToken = cancellationToken;
        }

        public IIntermediateRepository Repository => _model.Repository;
        public ConnectorModel Model => _model;
        public Identifier TrackerPackageId => Identifier.Create(_trackerPackageGuid);

        public virtual async Task LoadModelAsync(IIntermediateRepository? repository = null)
        {
            if (repository != null)
                _model = new ConnectorModel(repository);
            await new EaProfileReader(Repository.UmlProfileStore).LoadProfilesIntoStoreAsync();
            (Repository as IntermediateRepository)?.InitializeTechnologyViews();
            await Task.Run(() =>
            {
                var info = EaDbConnectionProvider.ResolveConnectionString(_connectionString);
                using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);
                using var reader = new EaDbWholeModelReader(info.ProviderName, connection);
                _model.Read(new ToUmlConverter(reader));
            }, _cancellationToken);
        }

        /// <summary>
        /// The comparison a sync reports: the package's elements against the server's items as read last.
        /// An item matches by its identifier, a relationship by its kind and ends (a server link keeps no EA guid).
        /// </summary>
        public string CompareWith(IExternalWrapper<T> serverWrapper, string? externalId)
        {
            var eaIds = _model.View.GetAllIdentifiers(TrackerPackageId).ToHashSet();
            IEnumerable<Identifier> serverRoots = serverWrapper.Model.View.GetRootIdentifiers();
            var serverIds = serverWrapper.Model.View.GetAllIdentifiers(serverRoots).ToHashSet();
            static object Key(IModelView view, Identifier id) =>
                view.GetOutReferences(id, nameof(MelteBex.DataModels.MyUml.Constants.MyUmlReference.Source)).FirstOrDefault() is { } from
                && view.GetOutReferences(id, nameof(MelteBex.DataModels.MyUml.Constants.MyUmlReference.Target)).FirstOrDefault() is { } to
                    ? (view.GetObject(id)?.GetUmlTypeString(), from.Target, to.Target) : id;
            var eaKeys = eaIds.Select(id => Key(_model.View, id)).ToHashSet();
            var serverKeys = serverIds.Select(id => Key(serverWrapper.Model.View, id)).ToHashSet();
            return $"{externalId}: {serverIds.Count} server item(s), {eaIds.Count} element(s) in the package; "
                + $"{serverIds.Count(id => !eaKeys.Contains(Key(serverWrapper.Model.View, id)))} only on the server, {eaIds.Count(id => !serverKeys.Contains(Key(_model.View, id)))} only in EA.";
        }

        /// <summary>Names of the synchronized elements (with a server id) of the package longer than the maximum.</summary>
        public List<string> GetItemsWhereNameIsTooLong(int maxLength)
        {
            IModelView view = _model.View;
            return view.GetAllIdentifiers(TrackerPackageId).Select(view.GetObject)
                .Where(o => o != null && (o.GetTagValue(_idTagName) != null || o.MetaInfo.GetInfoTag(_idTagName) != null))
                .Select(o => o.GetPropertyValue("Name", MappingConverterBase.UmlNamespace) ?? string.Empty)
                .Where(name => name.Length > maxLength).ToList();
        }
    }
}
