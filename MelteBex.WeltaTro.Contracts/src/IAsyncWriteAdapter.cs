using System.Collections.Generic;
using System.Threading.Tasks;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// A write adapter that can also synchronise the target model asynchronously.
    /// </summary>
    public interface IAsyncWriteAdapter : IWriteAdapter
    {
        Task<ISet<Identifier>> SaveAsync(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options);
    }
}
