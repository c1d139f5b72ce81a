/*
 * Requirement constraint kinds, with None as the zero default before Assumption and Requirement.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
    public enum RequirementConstraintKind
    {
        None = 0,
        Assumption = 1,
        Requirement = 2,
    }
}
