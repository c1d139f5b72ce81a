using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNex.Backend.Implementation.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.Models.DatabaseModels;
#endif
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.EAAddin.Backend.DataContracts.Commands;
using AlraNex.EAAddin.Backend.Stores;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin.Backend.Controllers
{
    public class ViolationsController : BaseController
    {
        public ViolationsController(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public IEnumerable<Violation> Get(string connectionString, bool invalidateCache)
        {
            if (invalidateCache)
            {
                ViolationsStore.Instance.Remove(connectionString, logger);
            }
            return ViolationsStore.Instance.Get(connectionString, logger);
        }

        public string GetViolationsAsCsv(string connectionString)
        {
            var violations = ViolationsStore.Instance.Get(connectionString, logger);
            return ViolationsUtils.ConvertToCsv((IEnumerable<object>)violations, logger, true);
        }
        
        [HttpPost]
        public ActionResult SaveViolationsAsCsv([FromBody]SaveViolationsCommand command)
        {
            var result = true;
            try
            {
                var violations = ViolationsStore.Instance.Get(command.ConnectionString, logger);
                if (violations.Any())
                {
                    var csv = ViolationsUtils.ConvertToCsv((IEnumerable<object>)violations, logger, true);
                    if (!string.IsNullOrWhiteSpace(csv))
                    {
                        System.IO.File.WriteAllText(command.TargetPath, csv);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.LogWarning(exception, exception.Message);
                result = false;
            }
        
            return Ok(result);
        }
    }
}
