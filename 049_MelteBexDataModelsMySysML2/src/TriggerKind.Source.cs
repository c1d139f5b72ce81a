using MelteBex.DataModels.WeltaTro.MetaData;
using MyModelAPI = MelteBex.DataModels.WeltaTro.MetaModel.Model.Classes;
using MyModelAPIConstants = MelteBex.DataModels.WeltaTro.MetaModel.Model.Constants;
using MyModelAPIEnums = MelteBex.DataModels.WeltaTro.MetaModel.Model.Enums;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// None is 0, so an unset TriggerKind is distinguishable from When, At and After.
    /// </summary>
    public enum TriggerKind
    {
        None = 0,
        When = 1,
        At = 2,
        After = 3,
    }
}
