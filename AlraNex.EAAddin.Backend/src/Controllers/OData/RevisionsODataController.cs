/*
 * Serves a file's git history as an OData-queryable set, reading the revision log through
 * GitIntegration and mapping each commit to a Revision view model.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using Revision = AlraNex.EAAddin.Backend.DataContracts.ViewModels.Revision;
using AlraNex.GitIntegration;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin.Backend.Controllers.OData
{
    public class RevisionsODataController : BaseODataController
    {
        public RevisionsODataController(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        [EnableQuery]
        public IQueryable<Revision> Get([FromODataUri]string filePath)
        {
            return GetRevisionsFromGit(filePath).AsQueryable();
        }

        /// <summary>
        /// As an iterator, nothing here runs, not even creating GitIntegration, until the caller
        /// enumerates the result.
        /// </summary>
        private IEnumerable<Revision> GetRevisionsFromGit(string xmiFilePath)
        {
            var gitIntegration = new GitIntegration.GitIntegration(loggerFactory);
            foreach (var gitRevision in gitIntegration.GetRevisionLog(xmiFilePath, true))
            {
                // SortValue is the commit time as Unix milliseconds in decimal text: one second
                // after the epoch gives "1000".
                yield return new Revision
                {
                    Sha = gitRevision.Sha,
                    Message = gitRevision.Message,
                    Committer = gitRevision.Committer.Name,
                    SortValue = gitRevision.CommitDateTime.ToUnixTimeMilliseconds().ToString(),
                    Date = gitRevision.CommitDateTime.UtcDateTime
                };
            }
        }
    }
}
