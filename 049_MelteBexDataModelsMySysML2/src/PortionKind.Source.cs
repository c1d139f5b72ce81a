using MelteBex.DataModels.WeltaTro.MetaData;
using MyModelAPI = MelteBex.DataModels.WeltaTro.MetaModel.Model.Classes;
using MyModelAPIConstants = MelteBex.DataModels.WeltaTro.MetaModel.Model.Constants;
using MyModelAPIEnums = MelteBex.DataModels.WeltaTro.MetaModel.Model.Enums;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// None is 0, so an unset PortionKind reads as None rather than as a real portion.
    /// </summary>
    public enum PortionKind
    {
        None = 0,
        Timeslice = 1,
        Snapshot = 2,
    }
}
