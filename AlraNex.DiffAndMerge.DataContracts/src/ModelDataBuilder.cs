using System.Data.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.ModelViews;

namespace AlraNex.DiffAndMerge.DataContracts;

/// <summary>
/// Enables the building of ModelData objects with a fluent api
/// </summary>
public class ModelDataBuilder
{

    #region Builder methods

    /// <summary>
    /// Stays ObjectId.Empty unless WithBaseId is called or it is copied from existing model data.
    /// </summary>
    internal ObjectId BaseId
    {
        get;
        private set;
    } = ObjectId.Empty;

    public ModelDataBuilder WithBaseId(ObjectId baseId)
    {
        BaseId = baseId;
        return this;
    }

    /// <summary>
    /// Null unless it is set by UsingConnection or copied from existing model data.
    /// </summary>
    internal DbConnection Connection
    {
        get;
        private set;
    }

    public ModelDataBuilder WritingTo(IWriteAdapter writer)
    {
        Writer = writer;
        return this;
    }

    internal IWriteAdapter Writer
    {
        get;
        private set;
    }

    internal ViewFilter ViewFilter
    {
        get;
        private set;
    }
    public ModelDataBuilder Filtering(ViewFilter viewFilter)
    {
        ViewFilter = viewFilter;
        return this;
    }

    public ModelDataBuilder UsingConnection(DbConnection connection)
    {
        // Replacing a different connection closes the old one first. If that one came from the
        // copy constructor, the source ModelData loses its connection too. Passing the same
        // instance again keeps it open; passing null closes the current one.
        if (Connection != null && !ReferenceEquals(Connection, connection))
            ModelData.CloseConnection(Connection);
        Connection = connection;
        return this;
    }

    internal IIntermediateRepository Repository
    {
        get;
        private set;
    }

    internal IWeltaTroFacade WeltaTroFacade
    {
        get;
        private set;
    }

    public ModelDataBuilder ReadingFrom(IWeltaTroFacade weltaTroFacade)
    {
        WeltaTroFacade = weltaTroFacade;
        return this;
    }
    #endregion

    /// <summary>
    /// Initialises a new instance of ModelDataBuilder with the values of the supplied ModelData
    /// </summary>
    /// <param name="originalModelData">The model data whose values are copied.</param>
    public ModelDataBuilder(ModelData originalModelData)
    {
        // References are shared, not cloned, so the builder and the source ModelData use the same
        // connection, writer and facade.
        this.ViewFilter = originalModelData.ViewFilter;
        this.BaseId = originalModelData.BaseId;
        this.Connection = originalModelData.CurrentConnection;
        this.Writer = originalModelData.Writer;
        this.Repository = originalModelData.Repository;
        this.WeltaTroFacade = originalModelData.WeltaTroFacade;
    }

    /// <summary>
    /// Creates a very plain ModelDataBuilder instance from the Repository and the WeltaTroFacade
    /// </summary>
    /// <param name="repository">The repository of the model.</param>
    /// <param name="weltaTroFacade">The facade used to read the model.</param>
    public ModelDataBuilder(IIntermediateRepository repository, IWeltaTroFacade weltaTroFacade)
    {
        // Writer, connection and filter stay null and BaseId stays Empty.
        this.Repository = repository;
        this.WeltaTroFacade = weltaTroFacade;
    }
}
