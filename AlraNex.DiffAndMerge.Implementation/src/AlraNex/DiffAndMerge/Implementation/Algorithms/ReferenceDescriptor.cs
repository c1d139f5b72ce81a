using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.DataModels.WeltaTro.MetaData;
using System.Linq;

namespace AlraNex.DiffAndMerge.Implementation.Algorithms
{
  /// <summary>
  /// Declares a wrapper for an identifier of a digital object and 
  /// a set of reference constraints.
  /// </summary>
  internal class ReferenceDescriptor
  {
    /// <summary>
    /// Gets the identifier of the referenced digital object.
    /// </summary>
    public Identifier TargetId { get; private set; }

    /// <summary>
    /// Gets the set of reference constraints.
    /// </summary>
    public ReferenceConstraints Constraints { get; private set; }

    /// <summary>
    /// Initializes a new instance of a helper object that combines identifier and a 
    /// reference constraint.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="constraints">The reference constraint.</param>
    private ReferenceDescriptor(Identifier id, ReferenceConstraints constraints)
    {
      TargetId = id;
      Constraints = constraints;
    }

    /// <summary>
    /// Initializes a new instance of a helper object that combines identifier and a 
    /// set of reference constraints.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="constraints">The reference constraints to combine.</param>
    private ReferenceDescriptor(Identifier id, IEnumerable<ReferenceConstraints> constraints)
    {
      TargetId = id;

      foreach (var adjoinedConstraint in constraints)
      {
        // Constraints starts with no flags set, so an empty sequence leaves none set. Each entry
        // is ORed in, so entries with flags A|B and B|C combine to A|B|C.
        Constraints |= adjoinedConstraint;
      }
    }

    /// <summary>
    /// Creates a new instance of a helper object that combines identifier and a 
    /// reference constraint.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="constraints">The reference constraint.</param>
    /// <returns>The created helper object.</returns>
    public static ReferenceDescriptor Create(Identifier id, ReferenceConstraints constraints)
    {
      // This keeps a single constraint value as given. Combining several values happens only
      // through GroupByTarget.
      return new ReferenceDescriptor(id, constraints);
    }

    /// <summary>
    /// Determines whether the object with the provided identifier exists
    /// in the given branch of the context.
    /// </summary>
    /// <param name="branch">The branch in which the object is to be looked up.</param>
    /// <param name="context">The diff context.</param>
    /// <returns>True if the object with the provided identifier exists in the branch.</returns>
    public bool ExistsIn(Branch branch, IPreMergeContext context)
    {
      var modelBranch = context.ModelDataCollection[branch];

      // The object counts as missing when the model view returns null for TargetId.
      return modelBranch.WeltaTroFacade.ModelView.GetObject(TargetId) != null;
    }

    /// <summary>
    /// Determines whether the reference is marked as excluded.
    /// </summary>
    /// <returns>True if the reference is excluded.</returns>
    public bool IsExcluded()
    {
      // An excluded reference is one that carries the ConstraintBroken flag.
      return Constraints.HasFlagFast(ReferenceConstraints.ConstraintBroken);
    }

    /// <summary>
    /// Determines whether the reference is structural.
    /// </summary>
    /// <returns>True if the reference is structural.</returns>
    public bool IsStructural()
    {
      return Constraints.HasFlagFast(ReferenceConstraints.WeGoReferee | ReferenceConstraints.TheyGoReferee);
    }

    /// <summary>
    /// Determines whether the reference is single-valued.
    /// </summary>
    /// <returns>True if the reference is single-valued.</returns>
    public bool IsSingle()
    {
      return Constraints.HasFlagFast(ReferenceConstraints.WeGoReferer);
    }

    /// <summary>
    /// Determines whether the reference is optional.
    /// </summary>
    /// <returns>True if the reference is optional.</returns>
    public bool IsOptional()
    {
      return Constraints.HasFlagFast(ReferenceConstraints.TheyGoReferer);
    }

    /// <summary>
    /// Restructures a linear structure of reference constraints bundling
    /// the constraints of all entries that point to the same target.
    /// </summary>
    /// <param name="list">The reference constraints.</param>
    /// <returns>The structured list of reference constraints.</returns>
    public static IEnumerable<ReferenceDescriptor> GroupByTarget(IEnumerable<ReferenceDescriptor> list)
    {
      // Grouping uses the equality of Identifier, so entries whose identifiers compare equal fall
      // into one group. Groups come out in the order their first entry appears. An empty input
      // yields nothing.
      var refersGrouped = from changeReference in list
                          group changeReference by changeReference.TargetId;

      // This is an iterator, so the input is read only when the result is enumerated, and read
      // again on each new enumeration.
      foreach (var changeReferenceGroup in refersGrouped)
      {
        // Every group holds at least one entry, so First() always has an element. All entries in a
        // group share the same TargetId.
        yield return new ReferenceDescriptor(changeReferenceGroup.First().TargetId,
                                          from cr in changeReferenceGroup select cr.Constraints);
      }
    }
  }
}
