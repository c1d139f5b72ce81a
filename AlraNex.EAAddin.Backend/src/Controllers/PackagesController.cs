/*
 * Serves package operations for a model identified by its connection string. Each action looks up
 * a Packager in PackagerStore, forwards the request, and maps the outcome to a view model or a
 * PackageResult. Publish, Import and Revert reload the open Enterprise Architect model only when
 * the merge reports Merge_done. They turn any exception into an Error result carrying the
 * exception message. Lookups that find no packager yield null rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using AlraNex.EAAddin.Backend.DataContracts;
using AlraNex.EAAddin.Backend.DataContracts.Commands;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Stores;
using AlraNex.EAAddin.Backend.Utils;
using AlraNex.EAAddin.Commons;
using AlraNex.Packager;
using AlraNex.Packager.Configuration;
using AlraNex.Packager.DTO;
using AlraNex.DiffAndMerge.DataContracts;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin.Backend.Controllers
{
	public class PackagesController : BaseController
	{
		public PackagesController(ILoggerFactory loggerFactory) : base(loggerFactory) { }

		[DataContract]
		public class PackageResult
		{
			[DataMember(Name = "MergeResult")]
			public MergeResult MergeResult { get; set; }
			[DataMember(Name = "Message")]
			public string Message { get; set; }

			public PackageResult(MergeResult mergeResult, string message="")
			{
				MergeResult = mergeResult;
				Message = message;
			}

		}

		public IEnumerable<Package> Get(ContextType contextType, string connectionString, bool invalidateCache, bool showAll = false)
		{
			AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(connectionString, loggerFactory);

			// A connection string the store cannot resolve produces null instead of an empty list.
			if (packager == null) return null;

			return packager.GetPackages(contextType, invalidateCache, showAll).Select(x => new Package(x));
		}

		public PackagerInfo Info(ContextType contextType, string connectionString, bool invalidateCache, bool showAll = false)
		{
			AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(connectionString, loggerFactory);

			if (packager == null) return null;

			return packager.GetPackagerInfo(contextType, invalidateCache, showAll);
		}

		public Task<HashSet<string>> Dependencies(DependenciesCommand command)
		{
			// The store lookup and the dependency query sit inside the task's delegate; if no
			// packager is found, the task's result is null.
			return new Task<HashSet<string>>(() =>
			{
				AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(command.ConnectionString, loggerFactory);

				return packager?.GetDependencies(command.ContextType, command.PackageIds);
			});
		}

		public Task ShowChanges(ShowChangesCommand command)
		{
			return new Task(() =>
			{
				AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(command.ConnectionString, loggerFactory);

				packager?.ShowChanges(command.ContextType, command.PackageIds, AlraNexUtils.CreateAlraNexInstance(command.ConnectionString));
			});
		}

		public Task<PackageResult> Publish(PublishComponentsCommand command)
		{
			try
			{
				// Copies each override into a Packager RepositoryPath under the same key, so the
				// packager receives its own configuration type rather than the command's objects.
				Dictionary<string, RepositoryPath> repositoryOverrides = new Dictionary<string, RepositoryPath>();
				foreach (string key in command.RepositoryOverrides.Keys)
				{
					var repository = command.RepositoryOverrides[key];
					repositoryOverrides[key] = new RepositoryPath { Alias = repository.Alias, Location = repository.Location, IsRelative = repository.IsRelative };
				}

				AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(command.ConnectionString, loggerFactory);

				// If no packager is found, the result falls back to default(MergeResult).
				MergeResult result = packager?.Publish(command.ComponentGuids, AlraNexUtils.CreateAlraNexInstance(command.ConnectionString),
													   repositoryOverrides, command.ReleaseNotes) ?? default;

				// The reload is tied to a completed merge; any other outcome leaves the open model
				// as it is.
				if (result == MergeResult.Merge_done)
				{
					ReloadCurrentModel();
				}

				return new Task<PackageResult>(() =>  new PackageResult(result));
			}
			catch (Exception e)
			{
				// Any exception in the try block ends here, including one from a null
				// RepositoryOverrides dictionary, and becomes an Error result with the exception's
				// message.
				logger.LogWarning(e, "Exception while exporting");

				return new Task<PackageResult>(() => new PackageResult(MergeResult.Error, e.Message));
			}
		}

		public Task<PackageResult> Import(ImportComponentsCommand command)
		{
			try
			{
				AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(command.ConnectionString, loggerFactory);
				// ReadonlyOverrides is passed straight through. As in Publish, a missing packager
				// yields default(MergeResult).
				MergeResult result = packager?.Import(command.ComponentGuids, AlraNexUtils.CreateAlraNexInstance(command.ConnectionString), command.ReadonlyOverrides) ?? default;

				if (result == MergeResult.Merge_done)
				{
					ReloadCurrentModel();
				}

				return new Task<PackageResult>(() => new PackageResult(result));
			}
			catch (Exception e)
			{
				logger.LogWarning(e, "Exception while importing");

				return new Task<PackageResult>(() => new PackageResult(MergeResult.Error, e.Message));
			}
		}

		/// <summary>
		/// Reload failures are logged as warnings and swallowed, so a completed publish, import or
		/// revert still reports its merge result.
		/// </summary>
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

		public Task<PackageResult> Revert(RevertComponentsCommand command)
		{
			try
			{
				AlraNex.Packager.Packager packager = PackagerStore.Instance.Get(command.ConnectionString, loggerFactory);
				// Revert needs only the component GUIDs, with no AlraNex instance or overrides.
				MergeResult result = packager?.Revert(command.ComponentGuids) ?? default;
				if (result == MergeResult.Merge_done)
				{
					ReloadCurrentModel();
				}

				return new Task<PackageResult>(() => new PackageResult(result));
			}
			catch (Exception e)
			{
				logger.LogWarning(e, "Exception while reverting");

				return new Task<PackageResult>(() => new PackageResult(MergeResult.Error, e.Message));
			}
		}
	}
}
