/*
 * Declares an import owned by a namespace, with a settable visibility, recursive and import-all
 * flags, and a derived imported element. It also offers a query for the memberships the import
 * brings in.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyImport : IMyRelationship
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.RoleOfType, "OwningRelatedElement")]
        IMyNamespace ImportOwningNamespace { get; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        VisibilityKind Visibility { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsRecursive { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsImportAll { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMySysMLElement ImportedElement { get; }

        /// <summary>
        /// Excluded names the namespaces to leave out of the returned memberships.
        /// </summary>
        IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded);
    }
}
