/*
 * Reads Git history and branch information through a GitIntegration instance that each controller
 * creates for itself, and maps commits to the Revision view model.
 */
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraNex.EAAddin.Backend.Controllers
{
    public class RevisionsController : BaseController
    {
        private readonly GitIntegration.GitIntegration gitIntegration;

        public RevisionsController(ILoggerFactory loggerFactory) : base(loggerFactory) 
        {
            gitIntegration = new GitIntegration.GitIntegration(loggerFactory);
        }

        /// <summary>
        /// Because Get is an iterator, GetRevisionLog is only called when the caller starts
        /// enumerating.
        /// </summary>
        public IEnumerable<Revision> Get(string fileInRepoPath)
        {
            IEnumerable<GitIntegration.Revision> revisionsList = gitIntegration.GetRevisionLog(fileInRepoPath);

            foreach (var rev in revisionsList)
            {
                // SortValue holds milliseconds since the Unix epoch as text, so a commit one
                // second after the epoch gives "1000". Date is the same moment converted to UTC.
                yield return new Revision
                {
                    Sha = rev.Sha,
                    Message = rev.Message,
                    Committer = rev.Committer.Name,
                    SortValue = rev.CommitDateTime.ToUnixTimeMilliseconds().ToString(),
                    Date = rev.CommitDateTime.UtcDateTime,
                };
            }
        }

        public string GetCurrentBranchName(string connectionString)
        {
            // Returns null when GetCurrentBranch returns no branch.
            return gitIntegration.GetCurrentBranch(connectionString)?.DisplayName;
        }

        public Task<bool> IsValidGitRepo(string connectionString)
        {
            return new Task<bool>(() =>
            {
                return gitIntegration.IsValidGitRepository(connectionString);
            });
        }
    }
}
