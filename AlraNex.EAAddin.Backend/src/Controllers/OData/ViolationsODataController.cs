using System.Linq;
using AlraNex.Backend.Implementation.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.Models.DatabaseModels;
#endif
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.EAAddin.Backend.Stores;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin.Backend.Controllers.OData
{
    public class ViolationsODataController : BaseODataController
    {
        public ViolationsODataController(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        [EnableQuery]
        public IQueryable<Violation> Get([FromODataUri]string connectionString, bool invalidateCache)
        {
            if (invalidateCache)
            {
                ViolationsStore.Instance.Remove(connectionString, logger);
            }
            return ViolationsStore.Instance.Get(connectionString, logger).AsQueryable();
        }
    }
}
