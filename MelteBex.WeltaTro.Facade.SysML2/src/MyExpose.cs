using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2;

///<summary>Generated SysML v2 API for IMyExpose</summary>
public class MyExpose : MyImport, IMyExpose
{
    ///<summary>Default constructor for wrapping an IIntermediateObject</summary>
    public MyExpose(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }
    
    // OCL based derived property 'Visibility'
    public VisibilityKind Visibility
    {
        // Reads the stored "Visibility" property and yields the enum default when the property is
        // absent.
        get{ return IntermediateObject.GetPropertyValue<VisibilityKind>("Visibility", "Visibility", default);}
        // The setter replaces IntermediateObject with the updated one, so the wrapper keeps
        // pointing at the object that carries the new value.
        set{ IntermediateObject = IntermediateObject.AddOrUpdateProperty("Visibility", "Visibility", value.ToInvariantString());}
    }

    // OCL based derived property 'isImportAll'
    public bool IsImportAll
    {
        // A missing "isImportAll" property reads as false.
        get{ return IntermediateObject.GetPropertyValue("isImportAll", "IsImportAll", false);}
        // The flag is stored as an invariant-culture string, so it reads back the same under any
        // locale.
        set{ IntermediateObject = IntermediateObject.AddOrUpdateProperty("isImportAll", "IsImportAll", value.ToInvariantString());}
    }
}
