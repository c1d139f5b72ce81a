/*
 * Declares an import of one membership, mapped onto the Target role, and redeclares the
 * imported-memberships query that takes the excluded namespaces.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyMembershipImport : IMyImport
    {
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(ImplementationType.Role, "Target")]
        IMyMembership ImportedMembership { get; set; }

        IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded);
    }
}
