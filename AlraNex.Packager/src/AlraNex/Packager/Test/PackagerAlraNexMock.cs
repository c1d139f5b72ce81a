using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.Packager.AlraNexInteraction;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.Test
{
    /// <summary>
    /// Represents a mock invocation of the IPackagerAlraNexInteraction interface.
    /// </summary>
    public class PackagerAlraNexMockInvocation
    {
        /// <summary>
        /// Holds the arguments of one recorded call so a test can assert on them after the call
        /// returns; the aliases and connection info are not kept.
        /// </summary>
        private readonly IIntermediateRepository repository;
        private readonly ObjectId @base;
        private readonly ObjectId mine;
        private readonly ObjectId theirs;
        private readonly List<Identifier> filter;

        /// <summary>
        /// The repository passed to the IPackagerAlraNexInteraction interface
        /// </summary>
        public IIntermediateRepository Repository
        {
            get { return repository; }
        }

        /// <summary>
        /// The base identifier passed to the IPackagerAlraNexInteraction interface
        /// </summary>
        public ObjectId Base
        {
            get { return @base; }
        }

        /// <summary>
        /// The mine identifier passed to the IPackagerAlraNexInteraction interface
        /// </summary>
        public ObjectId Mine
        {
            get { return mine; }
        }

        /// <summary>
        /// The theirs identifier passed to the IPackagerAlraNexInteraction interface
        /// </summary>
        public ObjectId Theirs
        {
            get { return theirs; }
        }

        /// <summary>
        /// The package identifiers passed to the IPackagerAlraNexInteraction interface as a filter
        /// </summary>
        public List<Identifier> Filter
        {
            get { return filter; }
        }

        /// <summary>
        /// Stores the passed references as given; the filter list is not copied, so later changes
        /// by the caller show through Filter.
        /// </summary>
        public PackagerAlraNexMockInvocation(
            IIntermediateRepository repository,
            ObjectId @base, 
            ObjectId mine,
            ObjectId theirs,
            List<Identifier> filter)
        {
            this.repository = repository;
            this.@base = @base;
            this.mine = mine;
            this.theirs = theirs;
            this.filter = filter;
        }
    }

    /// <summary>
    /// Represents a test mock of the AlraNex.Packager interaction with the AlraNex.Backend through the AlraNex.Addin.Backend.
    /// </summary>
    public class PackagerAlraNexInteractionMock : IPackagerAlraNexInteraction
    {
        /// <summary>
        /// List of MergeInvocations
        /// </summary>
        public List<PackagerAlraNexMockInvocation> MergeInvocations = new List<PackagerAlraNexMockInvocation>();

        /// <summary>
        /// List of CompareInvocations
        /// </summary>
        public List<PackagerAlraNexMockInvocation> CompareInvocations = new List<PackagerAlraNexMockInvocation>();

        /// <summary>
        /// The MergeResult if any invocation is done
        /// </summary>
        public MergeResult MergeResult = MergeResult.Aborted;

        /// <summary>
        /// Constructor showing that all invocations are to be empty initially.
        /// </summary>
        public PackagerAlraNexInteractionMock()
        {
        }

        /// <summary>
        /// Records the call only and performs no comparison; tests read the recorded arguments from
        /// CompareInvocations.
        /// </summary>
        public void Compare(
            IIntermediateRepository repository,
            ObjectId @base,
            ObjectId mine,
            string mineAlias,
            ObjectId theirs,
            string theirsAlias,
            List<Identifier> filter)
        {
            // Appended in call order, so a test can index CompareInvocations by the position of
            // the call.
            CompareInvocations.Add(new PackagerAlraNexMockInvocation(
                repository,
                @base,
                mine,
                theirs,
                filter));
        }

        /// <summary>
        /// Records the call and returns the configurable MergeResult field, which stays Aborted
        /// unless a test sets it.
        /// </summary>
        public MergeResult Merge(
            IIntermediateRepository repository,
            ObjectId @base,
            ObjectId mine,
            string mineAlias,
            ObjectId theirs,
            string theirsAlias,
            List<Identifier> filter,
            ConnectionInfo connectionInfo)
        {
            MergeInvocations.Add(new PackagerAlraNexMockInvocation(
                repository,
                @base,
                mine,
                theirs,
                filter));

            // The same value is returned for every merge call until a test changes the field.
            return MergeResult;
        }

        /// <summary>
        /// Only MergeInvocations is cleared; CompareInvocations and MergeResult keep their values
        /// across a reset.
        /// </summary>
        public void Reset()
        {
            MergeInvocations.Clear();
        }
    }
}
