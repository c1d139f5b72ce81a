/*
 * Declares what a namespace-like model element exposes: derived, read-only collections of
 * memberships, imports and members, plus operations for visibility and name resolution. All six
 * properties carry a Constraint with lower bound 0, so implementers must allow an empty sequence.
 * The operations that deal with imports or visibility take an Excluded set of namespaces to leave
 * out, and VisibleMemberships also takes IsRecursive and IncludeAll flags.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyNamespace : IMySysMLElement, IModelObject
    {
        /// <summary>
        /// IsDerived marks each of these collections as computed rather than stored, which matches
        /// their getter-only shape. uint.MaxValue is the upper bound, so the count is left open.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyMembership> Membership { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyImport> OwnedImport { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMySysMLElement> Member { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMySysMLElement> OwnedMember { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived  = true)]
        IEnumerable<IMyMembership>  OwnedMembership { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyMembership> ImportedMembership { get; }

        //operations
        IEnumerable<string> NamesOf(IMySysMLElement Element);
        VisibilityKind VisibilityOf(IMyMembership Mem);
        IEnumerable<IMyMembership> VisibleMemberships(IEnumerable<IMyNamespace> Excluded, bool IsRecursive, bool IncludeAll);
        IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded);
        IEnumerable<IMyMembership> MembershipsOfVisibility(VisibilityKind Visibility, IEnumerable<IMyNamespace> Excluded);
        /// <summary>
        /// Resolve and ResolveGlobal take a qualified name, while ResolveLocal and ResolveVisible
        /// take a plain Name. Each of the four returns a single membership.
        /// </summary>
        IMyMembership Resolve(string QualifiedName);
        IMyMembership ResolveGlobal(string QualifiedName);
        IMyMembership ResolveLocal(string Name);
        IMyMembership ResolveVisible(string Name);
        string QualificationOf(string QualifiedName);
        string UnqualifiedNameOf(string QualifiedName);
    }
}
