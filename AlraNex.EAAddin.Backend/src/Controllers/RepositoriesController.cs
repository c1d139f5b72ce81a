/*
 * Manages the repository paths registered with the Packager for a connection string: Get lists
 * them, Create validates and adds one, Update overwrites one, and Delete removes a batch. Every
 * change that reaches the packager is followed by a reload of the open Enterprise Architect model,
 * and reload failures are only logged. Create reports rejections through a MessageResponse.
 */
using AlraNex.EAAddin.Backend.DataContracts.Commands;
using AlraNex.EAAddin.Backend.DataContracts.Responses;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Stores;
using AlraNex.EAAddin.Backend.Utils;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Packager.Configuration;
using AlraNex.Packager.Utils;

namespace AlraNex.EAAddin.Backend.Controllers
{
    public class RepositoriesController : BaseController
    {
        public RepositoriesController(ILoggerFactory loggerFactory) : base(loggerFactory) { }

        public IQueryable<Repository> Get(string connectionString, bool invalidateCache)
        {
            AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(connectionString, loggerFactory);

            if (packager == null) return null;

            return packager.GetRepositoryPaths(invalidateCache).Select(x => new Repository(x)).AsQueryable();
        }

        public MessageResponse Create(RepositoryCommand command)
        {
            if (command.Repository != null)
            {
                // Trimming first means the rooted check, the existence check and the duplicate
                // check all see the same cleaned path.
                command.Repository.Location = command.Repository.Location.Trim();

                // A path such as "\repos" is rooted, but its root is only "\", so paths without a
                // drive are rejected along with plainly relative ones like "repos". A path like
                // "C:\repos" passes.
                if (!Path.IsPathRooted(command.Repository.Location) || Path.GetPathRoot(command.Repository.Location).Equals("\\", StringComparison.Ordinal))
                {
                    return new MessageResponse { Message = $"The repository path must be absolute." };
                }

                if (!Directory.Exists(command.Repository.Location))
                {
                    return new MessageResponse{ Message = $"The repository you tried to add doesn't exist: {command.Repository.Location}" };
                }

                // Existence is checked on the absolute path; only afterwards is the stored
                // location rewritten relative to the connection string.
                if (command.Repository.IsRelative)
                {
                    command.Repository.Location = PathUtils.MakeRelativePath(command.ConnectionString, command.Repository.Location);
                }

                // Make sure no duplication happens, even if the path is relative
                bool repoAlreadyAdded = PackagerStore.Instance.Get(command.ConnectionString, loggerFactory)
                                                     .GetRepositoryPaths(false)
                                                     .Any(repo => string.Compare(PathUtils.GetAbsoluteRepoPath(repo, command.ConnectionString),
                                                                                 PathUtils.GetAbsoluteRepoPath(command.Repository, command.ConnectionString),
                                                                                 StringComparison.OrdinalIgnoreCase) == 0);

                // Both sides are resolved to absolute paths and compared ignoring case. So
                // "C:\Repos\A" and a relative entry resolving to "c:\repos\a" count as the same
                // repository.
                if (repoAlreadyAdded)
                {
                    return new MessageResponse { Message = $"The repository you tried to add has already been added." };
                }

                PackagerStore.Instance.Get(command.ConnectionString, loggerFactory).AddOrUpdateRepositoryPath(command.Repository);
                ReloadCurrentModel();
            }

            // Null signals success, and also covers a command that carried no repository.
            return null;
        }

        public void Update(RepositoryCommand command)
        {
            if (command.Repository != null)
            {
                // Update skips the path validation and duplicate check that Create performs. It
                // also reloads the model even when no packager is found.
                PackagerStore.Instance.Get(command.ConnectionString, loggerFactory)?.AddOrUpdateRepositoryPath(command.Repository);
                ReloadCurrentModel();
            }
        }

        public Task<MessageResponse> Delete(DeleteRepositoryPathsCommand command)
        {
            // An empty list leaves the packager untouched and skips the reload.
            if (command.Repositories.Any())
            {
                PackagerStore.Instance.Get(command.ConnectionString, loggerFactory).DeleteRepositoryPaths(command.Repositories);
                ReloadCurrentModel();
            }

            // The task's delegate yields a null response.
            return new Task<MessageResponse>(() => null);
        }

        private void ReloadCurrentModel()
        {
            try
            {
                EnterpriseArchitectUtils.ReloadModel();
            }
            catch (Exception ex)
            {
				logger.LogWarning(ex, ex.Message);
			}
        }
    }
}
