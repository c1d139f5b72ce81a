using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// This interface enables to create a new write adapter
    /// </summary>
    public interface IWriteAdapter
    {
        /// <summary>
        /// This method undertakes the actual synchronisation with the target model.
        /// </summary>
        /// <param name="repository">A stateful repository object that contains all type of access to the existing model.</param>
        /// <param name="from">The current model's ObjectId (you should receive it with repository.getview(ObjectId.EMPTY ) )</param>
        /// <param name="to">The result model's ObjectId (after syncronisation as stored in repository)</param>
        /// <param name="options">SaveOptions - parameters to alter the writing behavior.</param>
        ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options);
    }
}
