using MelteBex.DataModels.WeltaTro.MetaData;
using MyModelAPI = MelteBex.DataModels.WeltaTro.MetaModel.Model.Classes;
using MyModelAPIConstants = MelteBex.DataModels.WeltaTro.MetaModel.Model.Constants;
using MyModelAPIEnums = MelteBex.DataModels.WeltaTro.MetaModel.Model.Enums;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// None is 0, so a default RequirementConstraintKind is neither an assumption nor a
    /// requirement.
    /// </summary>
    public enum RequirementConstraintKind
    {
        None = 0,
        Assumption = 1,
        Requirement = 2,
    }
}
