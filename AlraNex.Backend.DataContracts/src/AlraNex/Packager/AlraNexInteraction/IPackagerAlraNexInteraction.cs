using System.Collections.Generic;
using AlraNex.Packager;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;

namespace AlraNex.Packager.AlraNexInteraction
{
    /// <summary>
    /// callback interface to alranex for packager
    /// </summary>
    public interface IPackagerAlraNexInteraction
    {
        /// <summary>
        /// compare to models
        /// </summary>
        /// <param name="repository"> repository containing models </param>
        /// <param name="mine"></param>
        /// <param name="mineAlias"></param>
        /// <param name="theirs"></param>
        /// <param name="theirsAlias"></param>
        /// <param name="@base"></param>
        /// <param name="filter"></param>
        void Compare(IIntermediateRepository repository, ObjectId @base, ObjectId mine, string mineAlias, ObjectId theirs, string theirsAlias, List<Identifier> filter);

        /// <summary>
        /// Merges another model into the current model
        /// </summary>
        /// <param name="repository"> repository parameter used for merging </param>
        /// <param name="mine"></param>
        /// <param name="mineAlias"></param>
        /// <param name="theirs"></param>
        /// <param name="theirsAlias"></param>
        /// <param name="@base"></param>
        /// <param name="filter"></param>
        /// <param name="targetConnectionInfo"></param>
        MergeResult Merge(IIntermediateRepository repository, MelteBex.WeltaTro.Contracts.ObjectId @base, MelteBex.WeltaTro.Contracts.ObjectId mine, string mineAlias, MelteBex.WeltaTro.Contracts.ObjectId theirs, string theirsAlias, List<MelteBex.WeltaTro.Contracts.Identifier> filter, ConnectionInfo targetConnectionInfo);
    }
}
