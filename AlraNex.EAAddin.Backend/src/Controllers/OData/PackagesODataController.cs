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

using AlraNex.EAAddin.Commons;

namespace AlraNex.EAAddin.Backend.Controllers.OData
{
    public class PackagesODataController : BaseODataController
    {
        public PackagesODataController(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        [EnableQuery]
        public IQueryable<Package> Get([FromODataUri] ContextType contextType, string connectionString, bool invalidateCache, bool showAll = false)
        {
            var packager = PackagerStore.Instance.Get(connectionString, loggerFactory);
            if (packager == null)
            {
                return null;
            }
            return packager.GetPackages(contextType, invalidateCache, showAll).Select(x => new Package(x)).AsQueryable();
        }

    }
}
