using System;

using Microsoft.Extensions.Logging;

using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts.ModelReaders;

using System.Data.Common;

using MelteBex.DataModels.WeltaTro.MetaData;
using AlraNex.DiffAndMerge.DataContracts.Extensions;

namespace AlraNex.DiffAndMerge.DataContracts;

/// <summary>
/// Holds both unfiltered and filtered views of models and the facade to interact with model content (reading and writing)
/// </summary>
public class ModelData
{
    /// <summary>
    /// Static so the static CloseConnection can log without an instance.
    /// </summary>
    private static readonly ILogger Logger = LogManager.CreateLogger<ModelData>();

    #region Fields

    /// <summary>Holds the connection if one has been established</summary>
    private readonly DbConnection _connection;
    
    /// <summary>
    /// Stays false unless the constructor finds a filter with at least one element id.
    /// </summary>
    private readonly bool _isFiltering;
    private readonly ViewFilter _viewFilter;

    private readonly IModelView _unfilteredView;

    #endregion
    #region Properties

    /// <summary>Enables internal methods to directly access database connections, mainly for versioning scenarios</summary>
    internal DbConnection CurrentConnection => _connection;

    /// <summary>Indicates whether the filtered view excludes elements of the view filter</summary>
    public bool IsFiltered => _isFiltering;
    /// <summary>Marks or unmarks elements that shall not be used in a <see cref="FilteredView"/>.</summary>
    public ViewFilter ViewFilter => _viewFilter;

    private readonly IModelView _filteredView;
    
    /// <summary>The unfiltered model view </summary>
    public IModelView UnfilteredView => _unfilteredView;
    /// <summary>The filtered model view (e.g. if this is the left branch, it will not show the right elements</summary>
    public IModelView FilteredView => _filteredView;

    private readonly IWeltaTroFacade _weltaTroFacade;
    /// <summary>The weltatro facade that serves as access to the model.</summary>
    public IWeltaTroFacade WeltaTroFacade => _weltaTroFacade;

    private readonly ObjectId _baseId;
    private readonly IWriteAdapter _writer;
    private readonly IIntermediateRepository _repository;

    /// <summary>The base revision id (commit id in terms of git) on which this model is based on.</summary>
    public ObjectId BaseId => _baseId;
    
    /// <summary>The id of the current revision of the model view.</summary>
    public ObjectId RootId => WeltaTroFacade.ModelView.CurrentRevision;

    /// <summary>Writer object for changine the model</summary>
    public IWriteAdapter Writer => _writer;

    /// <summary>Repository from which views of the model are obtained</summary>
    public IIntermediateRepository Repository => _repository;
    
    #endregion
    #region Constructor

    /// <summary>
    /// Creates a new instance of <see cref="ModelData"/>, this can hold an unfiltered and a filtered <see cref="IModelView"/>
    /// </summary>
    public ModelData(ModelDataBuilder builder)
    {
        _repository = builder.Repository;
        _weltaTroFacade = builder.WeltaTroFacade;
        _writer = builder.Writer;
        _baseId = builder.BaseId;
        _connection = builder.Connection;
        _viewFilter = builder.ViewFilter;

        // Both views start as the facade's view, so without filtering, FilteredView and
        // UnfilteredView are the same object.
        _unfilteredView = builder.WeltaTroFacade.ModelView;
        _filteredView = builder.WeltaTroFacade.ModelView;

        // A null filter or an empty ElementIds both leave the instance unfiltered.
        if (ViewFilter?.ElementIds is {Count: > 0})
        {
            _isFiltering = true;
            // The filtered view wraps the unfiltered one instead of holding a separate copy of the
            // model.
            _filteredView = new FilteredView(UnfilteredView, ViewFilter);
        }
    }
    #endregion


    /// <summary>
    /// Gets a new <see cref="IModelView"/>
    /// </summary>
    public ModelData GetNewView() //this is really spaghetti, but making the IModelView settable leads to compile time weirdness, so let's go
    {
        Logger.LogDebug("Getting a new view of factory...");

        // A fresh view is read at the current revision of this instance (RootId), not at BaseId.
        var unfilteredView = Repository.GetView(RootId, null);
        Logger.LogDebug("Created View");
        
        var facade = WeltaTroFacadeFactory.CreateFacade(unfilteredView, false);
        Logger.LogDebug("Created WeltaTro Factory");
        
        // The copy takes over this instance's connection, writer, base id and repository; only the
        // facade changes. Closing the connection on either instance closes it for both.
        return new ModelData(new ModelDataBuilder(this).ReadingFrom(facade).Filtering(ViewFilter));
    }

    /// <summary>
    /// Closes the given database connection if it is open.
    /// </summary>
    internal static void CloseConnection(DbConnection connection)
    {
        // Null or already closed connections are skipped. Every other state, such as Open or
        // Broken, goes through Close and Dispose.
        if (connection == null || connection.State == System.Data.ConnectionState.Closed)
            return;
        
        // Failures are logged as a warning and not rethrown, so closing never fails the caller.
        try
        {
            connection?.Close();
            connection?.Dispose();
            Logger.LogDebug("Closed existing DB connection");
        }
        catch (Exception ex)
        {
            // The connection string is passed through SanitizeConnectionStringIgnoreCase before it
            // is logged.
            Logger.LogWarning(ex, "Exception while closing original connection for '" + connection?.ConnectionString?.SanitizeConnectionStringIgnoreCase() + "'.");
        }
    }
        
    /// <summary>
    /// Closes the database connection if any exists.
    /// </summary>
    public void CloseConnection()
    {
        // Builders and copies made from this instance hold the same connection reference, so they
        // are affected too.
        CloseConnection(this.CurrentConnection);
    }
}
