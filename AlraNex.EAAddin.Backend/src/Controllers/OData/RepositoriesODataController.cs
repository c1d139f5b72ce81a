using System.Linq;
using AlraNex.Backend.Implementation.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.Models.DatabaseModels;
#endif
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Stores;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin.Backend.Controllers.OData
{
    public class RepositoriesODataController : BaseODataController
    {
        public RepositoriesODataController(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        [EnableQuery]
        public IQueryable<Repository> Get([FromODataUri]string connectionString, bool invalidateCache)
        {
            var packager = PackagerStore.Instance.Get(connectionString, loggerFactory);
            if (packager == null)
            {
                return null;
            }
            return packager.GetRepositoryPaths(invalidateCache).Select(x => new Repository(x)).AsQueryable();
        }
    }
}
