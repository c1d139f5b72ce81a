/*
 * Serves as the base for the add-in's non-OData controllers. It gives subclasses a logger and the
 * logger factory, and every construction rebuilds the static GlobalRepository that all controllers
 * share.
 */
using AlraNex.Backend.Implementation.Utils;
using AlraNex.EAAddin.Backend.DataContracts;
using AlraNex.EAAddin.Backend.Utils;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin.Backend.Controllers
{
    public class BaseController : Microsoft.AspNetCore.Mvc.ControllerBase
    {
        protected readonly ILogger logger;
        protected readonly ILoggerFactory loggerFactory;

        public static IIntermediateRepository GlobalRepository { get; set; }

        public BaseController(ILoggerFactory loggerFactory)
        {
            // The logger category is always BaseController, even when the controller is a derived
            // one.
            logger = loggerFactory.CreateLogger<BaseController>();
            this.loggerFactory = loggerFactory;

            GlobalRepository = WeltaTroFactoryHelper.CreateRepositoryWithProfiles();
        }
    }
}
