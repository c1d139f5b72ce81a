/*
 * Acts as the OData counterpart of BaseController, supplying subclasses with only a logger and the
 * logger factory; unlike BaseController it does not touch GlobalRepository.
 */
using AlraNex.EAAddin.Backend.Utils;
using AlraNex.DiffAndMerge.Implementation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.EAAddin.Backend.DataContracts;
using MelteBex.WeltaTro;

namespace AlraNex.EAAddin.Backend.Controllers
{
    public class BaseODataController : ODataController
    {
        protected readonly ILogger logger;
        protected readonly ILoggerFactory loggerFactory;

        public BaseODataController(ILoggerFactory loggerFactory)
        {
            // Log entries land under the BaseODataController category whatever the derived type
            // is.
            logger = loggerFactory.CreateLogger<BaseODataController>();
            this.loggerFactory = loggerFactory;
        }
    }
}
