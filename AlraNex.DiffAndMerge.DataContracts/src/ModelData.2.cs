/*
 * Bundles a model repository with a factory and the model views taken from it, optionally narrowed
 * to a set of identifiers. The constructor keeps the factory's view as the unfiltered view. Only
 * for a non-empty filter does it wrap that view in a FilteredView; otherwise both view properties
 * return the same object. DbProvider, Connection, Writer and BaseId are settable slots that
 * callers fill in. GetNewView opens a fresh view at the current revision, builds a new factory
 * over it and carries the filter and provider across.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.ModelViews;

using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.DataContracts
{
    public class ModelData
    {
        private readonly IModelView _unfilteredView;
        private readonly IModelView _filteredView;
        private readonly IIntermediateRepository _repository;
        private readonly IWeltaTroFactory _unfilteredFactory;
        private IWeltaTroFactory _factory;

        /// <summary>
        /// Stored as given, so Filters may be null or empty whenever IsFiltered is false.
        /// </summary>
        private readonly IEnumerable<Identifier> _filter;
        private readonly bool _filtered;
        private ObjectId _baseId;
        private string _dbProvider;
        private DbConnection _connection;
        private IWriteAdapter _writer;

        /// <summary>
        /// Passes a null filter, which leaves the instance unfiltered.
        /// </summary>
        public ModelData(IIntermediateRepository repository, IWeltaTroFactory factory) : this(repository, factory, null) { }

        public ModelData(IIntermediateRepository repository, IWeltaTroFactory factory,
            IEnumerable<Identifier> filters)
        {
            _repository = repository;
            _unfilteredFactory = factory;
            // Both views start as the factory's view, so an unfiltered instance returns one object
            // from both properties.
            _filteredView = factory.ModelView;
            _unfilteredView = factory.ModelView;
            _filter = filters;

            Factory = factory;

            // The filter sequence is enumerated here by Any(), and the same sequence is handed on
            // to FilteredView.
            if (filters != null && filters.Any())
            {
                _filtered = true;
                _filteredView = new FilteredView(_unfilteredView, filters);
            }
        }

        public bool IsFiltered => _filtered;

        public IEnumerable<Identifier> Filters => _filter;

        public IModelView UnfilteredView => _unfilteredView;

        public IModelView FilteredView => _filteredView;

        public IWeltaTroFactory Factory
        {
            get => _factory;
            private set => _factory = value;
        }

        public ObjectId BaseId
        {
            get => _baseId;
            set => _baseId = value;
        }

        /// <summary>
        /// Read from the original factory's view on every access, not captured once at
        /// construction.
        /// </summary>
        public ObjectId RootId => _unfilteredFactory.ModelView.CurrentRevision;

        public string DbProvider
        {
            get => _dbProvider;
            set => _dbProvider = value;
        }

        public DbConnection Connection
        {
            get => _connection;
            set => _connection = value;
        }

        public IWriteAdapter Writer
        {
            get => _writer;
            set => _writer = value;
        }

        public IIntermediateRepository Repository => _repository;

        public ModelData GetNewView(ILoggerFactory loggerFactory)
        {
            var logger = loggerFactory.CreateLogger<ModelData>();

            logger.LogDebug("Getting a new view of factory...");

            var view = _repository.GetView(RootId, null);

            logger.LogDebug("Created View");

            var factory = MyUmlFacadeFactory.CreateFactory(view, false);

            logger.LogDebug("Created WeltaTro Factory");

            // The new instance shares the repository and filter, and only DbProvider is copied
            // across. Connection, Writer and BaseId start at their defaults.
            return new ModelData(_repository, factory, _filter) {DbProvider = DbProvider};
        }
    }
}
