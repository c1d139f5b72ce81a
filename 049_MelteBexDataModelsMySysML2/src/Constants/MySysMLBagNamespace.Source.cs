using MelteBex.DataModels.WeltaTro.MetaData;
using MyModelAPI = MelteBex.DataModels.WeltaTro.MetaModel.Model.Classes;
using MyModelAPIConstants = MelteBex.DataModels.WeltaTro.MetaModel.Model.Constants;
using MyModelAPIEnums = MelteBex.DataModels.WeltaTro.MetaModel.Model.Enums;

namespace MelteBex.DataModels.MySysML2.Constants
{
    /// <summary>
    /// This enum has a single member, whose value is 0 and therefore matches
    /// default(MySysMLBagNamespace).
    /// </summary>
    public enum MySysMLBagNamespace
    {
        MySysML = 0,
    }
}
