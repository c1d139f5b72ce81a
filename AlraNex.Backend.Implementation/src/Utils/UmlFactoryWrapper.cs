/*
 * Keeps a facade with the writer and the open connection behind its model, so that changes can be
 * saved and the connection released afterwards.
 */
using System.Data.Common;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.Implementation.Utils;

public class UmlFactoryWrapper
{
    public UmlFactoryWrapper(IWeltaTroFacade factory)
    {
        Factory = factory;
        Writer = null;
        Connection = null;
    }

    public DbConnection Connection { get; set; }
    public IWriteAdapter Writer { get; set; }
    public IWeltaTroFacade Factory { get; set; }

    public void Save()
    {
        // Saves first, because the writer works over the connection that is closed next.
        Factory.ModelView.Save(Writer);
        DisposeResources();
    }

    ~UmlFactoryWrapper()
    {
        DisposeResources();
    }

    private void DisposeResources()
    {
        // Nulling Connection makes any later call do nothing, such as the finalizer running after
        // Save.
        if (Connection != null)
        {
            Connection.Close();
            Connection.Dispose();
            Connection = null;
        }
    }

}
