/*
 * Declares the compare and merge calls the packager makes against an intermediate repository, each
 * given a base and two aliased object ids.
 */
using AlraNex.DiffAndMerge.DataContracts;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;

namespace AlraNex.Packager
{
    public interface IPackagerAlraNexInteraction
    {
        void Compare(IIntermediateRepository repository, ObjectId @base, ObjectId mine, string mineAlias, ObjectId theirs, string theirsAlias, List<Identifier> filter);
        /// <summary>
        /// Unlike Compare, this returns a result, accepts a null filter and takes an optional
        /// target connection.
        /// </summary>
        MergeResult Merge(IIntermediateRepository repository, ObjectId @base, ObjectId mine, string mineAlias, ObjectId theirs, string theirsAlias, List<Identifier>? filter, ConnectionInfo? targetConnectionInfo);
    }
}
