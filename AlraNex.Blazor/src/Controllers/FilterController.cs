using Microsoft.AspNetCore.Mvc;
using AlraNex.Blazor.Services;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.DiffAndMerge.Implementation.Dao;
using AlraNex.DiffAndMerge.DataContracts.TagsAndFlags;
#endif

namespace AlraNex.Blazor.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class FilterController : ControllerBase
    {
        /// <summary>
        /// Serves GET api/filter/parser, returning the static FilterService.FilterParser as the
        /// response body with status 200 on every call.
        /// </summary>
        [HttpGet]
        [Route("parser")]
        public ActionResult Get()
        {
            var returnType = FilterService.FilterParser;
            return Ok(returnType);
        }
    }
}
