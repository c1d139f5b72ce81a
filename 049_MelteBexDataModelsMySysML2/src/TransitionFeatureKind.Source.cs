using MelteBex.DataModels.WeltaTro.MetaData;
using MyModelAPI = MelteBex.DataModels.WeltaTro.MetaModel.Model.Classes;
using MyModelAPIConstants = MelteBex.DataModels.WeltaTro.MetaModel.Model.Constants;
using MyModelAPIEnums = MelteBex.DataModels.WeltaTro.MetaModel.Model.Enums;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// None is 0, so the default is none. The explicit numbers keep stored integers stable if
    /// members are reordered.
    /// </summary>
    public enum TransitionFeatureKind
    {
        None = 0,
        Trigger = 1,
        Guard = 2,
        Effect = 3,
    }
}
