using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class MergeController
    {
        #region Privates

        private readonly ILogger _logger;

        private readonly Context _context;
        private readonly SessionHelper _sessionHelper;
        private readonly SessionFileManager _sessionFileManager;
        private readonly DiffAndMergeManager _diffAndMergeManager;
        private readonly FilterQueryManager _filterQueryManager;
        private readonly UserSessionManager _userSessionManager;

        private static readonly object _mergeLockObj = new object();

        #endregion

        public MergeController(Context context)
        {
            _context = context;
            _sessionHelper = context.SessionHelper;
            _sessionFileManager = context.SessionFileManager;
            _diffAndMergeManager = context.DiffAndMergeService;
            _filterQueryManager = context.FilterQueryManager;
            _userSessionManager = context.UserSessionService;
            _logger = context.CreateLogger<MergeController>();
        }

        [DataContract]
        public class OpenEapResponse
        {
            private bool _hasError;
            private InformationEntry[] _information;

            [DataMember]
            public bool HasError
            {
                get { return _hasError; }
                set { _hasError = value; }
            }

            [DataMember]
            public InformationEntry[] Information
            {
                get { return _information; }
                set { _information = value; }
            }
        }

        /// <summary>
        /// Opens the merged professional model file with the shell's default application; returns
        /// an empty response with no error when no professional configuration exists.
        /// </summary>
        public OpenEapResponse OpenEap()
        {
            var openSourceResponse = new OpenEapResponse();

            try
            {
                var diffAndMergeConfigurationData = _sessionFileManager.GetActiveSessionContext().ConfigurationList.FirstOrDefault(x => x.DiffAndMergeVersion == DiffAndMergeVersion.Output);

                if (diffAndMergeConfigurationData != null)
                {
                    var filePath = ModelFileHelper.GetPath(diffAndMergeConfigurationData);

                    if (!string.IsNullOrEmpty(filePath) && System.IO.File.Exists(filePath))
                    {
                        try
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(filePath) { UseShellExecute = true });
                        }
                        catch (Exception exception)
                        {
                            // Only a missing file association becomes a user-facing error; every
                            // other start failure is rethrown and logged again by the outer
                            // handler.
                            if (exception.Message.StartsWith("Application not found", StringComparison.CurrentCultureIgnoreCase))
                            {
                                var error = $"Cannot find a default application to open '{filePath}'.";
                                _logger.LogWarning(exception, exception.Message);
                                return new OpenEapResponse { HasError = true, Information = new[] { new InformationEntry(InformationState.Error, "Default application not found", null, error) } };
                            }
                            throw;
                        }
                    }
                    else
                    {
                        var error = $"Cannot find the merged model in '{filePath}'.";
                        _logger.LogWarning(error);
                        return new OpenEapResponse { HasError = true, Information = new[] { new InformationEntry(InformationState.Error, "Merged model not found.", null, error) } };
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, exception.Message);
                throw;
            }

            return openSourceResponse;
        }

        public IsConnectionEstablishableResponse IsConnectionEstablishable(string connectionString)
        {
            var modelTypeConfiguration = ModelSourceConfig.GetModelTypeConfiguration(connectionString);

            var isEstablishable = modelTypeConfiguration.CanEstablishConnection(modelTypeConfiguration, connectionString, out var errorMessage);

            return new IsConnectionEstablishableResponse
            {
                ErrorMessage = errorMessage,
                IsConnectionEstablishable = isEstablishable
            };
        }

        public StatusResponse GetWriteStatus()
        {
            var mergeContext = _context.GetActiveMergeContext();
            // A null merge context reads as neither completed nor failed.
            bool isCompleted = mergeContext != null && mergeContext.IsCompleted;
            bool hasError = mergeContext != null && mergeContext.Information.Any(e => e.State == InformationState.Error);
            if (hasError)
            {
                _context.SetHasError(true);
                // Any error entry ends the write as far as the poller is concerned, so the client
                // stops polling.
                isCompleted = true;
            }

            if (isCompleted)
            {
                var modelDataCollection = _context.GetModelData();

                // close connection when refreshing
                var mergedModelData = modelDataCollection[Branch.Merged];
                // The merged connection is closed on every completed poll; the null checks allow a
                // merged branch that was never opened.
                mergedModelData?.CloseConnection();
            }

            return new StatusResponse
            {
                EntriesCount = mergeContext?.MergeGraph?.VertexCount ?? 0,
                IsCompleted = isCompleted,
                HasError = hasError,
                Progress = _context.GetCurrentProgress()
            };
        }

        public StatusResponse BeginWrite(ClientPostCommand command)
        {
            var mergeContext = _context.GetActiveMergeContext();
            var writeInProgress = false;
            // Reading and setting the flag under one static lock means only one of several
            // concurrent calls sees false and goes on; the rest get the warning response below.
            lock (_mergeLockObj)
            {
                writeInProgress = _context.GetWriteInProgress();
                _context.SetWriteInProgress(true);
            }

            // A write also counts as busy while an earlier merge context is still not completed.
            // The flag set above is cleared again on this path unless another write holds it.
            if (writeInProgress || mergeContext != null && !mergeContext.IsCompleted)
            {
                if (!writeInProgress)
                {
                    lock (_mergeLockObj)
                    {
                        _context.SetWriteInProgress(false);
                    }
                }
                return new StatusResponse
                {
                    EntriesCount = 0,
                    Information = new[] { new InformationEntry(InformationState.Warning, "", null, "") },
                    IsCompleted = false,
                    HasError = false,
                    Progress = _context.GetCurrentProgress()
                };
            }

            _context.SetCurrentProgress(0);
            _context.SetWriteCancelled(false);

            ICollection<InformationEntry> information = null;
            var isCancelled = false;

            try
            {
                var modelDataCollection = _context.GetModelData();
                var rootId = modelDataCollection[Branch.Theirs].RootId;

                string outputPath;
                // A file target with GenerateOutputPath gets a fresh output location; otherwise
                // the given connection string is used, with null treated as empty.
                if (command.MergeTarget.IsFile && command.MergeTarget.GenerateOutputPath)
                {
                    outputPath = GetNewModelLocation();
                }
                else
                {
                    var modeTypeConfig = ModelSourceConfig.GetModelTypeConfiguration(command.MergeTarget.ConnectionString ?? "");
                    outputPath = modeTypeConfig.GetConnectionStringWithSchema(command.MergeTarget.ConnectionString ?? "");
                }

                var resultItem = _diffAndMergeManager.PrepareOutputItem(_sessionFileManager, outputPath, out var recalculatedRootId);
                // PrepareOutputItem may change the output connection string, and the later factory
                // update must use its value.
                outputPath = resultItem.ConnectionString;
                // A non-empty recalculated id means the base model changed, so the merge is
                // written onto the new root instead of the concurrent branch's root.
                if (recalculatedRootId != ObjectId.Empty)
                {
                    _logger.LogInformation("Detected change in base model - writing on top of new base instead");
                    rootId = recalculatedRootId;
                }

                var mergeModelData = WeltaTroFactoryHelper.UpdateUmlFactory(modelDataCollection[Branch.Merged],
                    rootId,
                    outputPath,
                    SessionFileManager.GetAllAllowedModelSources(Branch.Merged),
                    ConnectionMode.Write);
                // The merged branch entry is replaced so that WriteMergedModel and later status
                // polls see the model opened for writing.
                modelDataCollection[Branch.Merged] = mergeModelData;

                _sessionHelper.PutSessionObject("OutputFileDownloaded", false);
                _diffAndMergeManager.WriteMergedModel(_context.GetValidatedMergeContext(), modelDataCollection[Branch.Merged], new Progress<DiffAndMergeProgress>(HandleProcess));
            }
            catch (CancelledWriteException e)
            {
                _logger.LogInformation(e, "Cancelled write.");
                // A cancelled write is reported as finished without error and with full progress;
                // the open link and element count are then hidden.
                _context.SetHasError(false);
                _context.SetCurrentProgress(100);
                isCancelled = true;
            }
            catch (Exception e)
            {
                information = new List<InformationEntry>
                {
                    new InformationEntry(InformationState.Error,
                    "Error while writing model",
                    null,
                    e)
                };

                _logger.LogError(e, e.Message);
            }
            finally
            {
                // The flag is cleared even after a failure, so a later BeginWrite can start.
                lock (_mergeLockObj)
                {
                    _context.SetWriteInProgress(false);
                }
            }

            var preMergeContext = _context.GetValidatedMergeContext();
            var modContext = _context.GetActiveMergeContext();
            var hasError = information != null || (modContext != null && modContext.Information.Any(e => e.State == InformationState.Error));
            // Errors caught here take priority over entries in the merge context; with no error, a
            // single empty warning entry is returned.
            var reportedInformation = !hasError ? null : information != null ? information : modContext.Information;
            return new StatusResponse
            {
                EntriesCount = preMergeContext?.MergeGraph?.VertexCount ?? 0,
                Information = reportedInformation ?? new[] { new InformationEntry(InformationState.Warning, "", null, "") },
                IsCompleted = true,
                HasError = hasError,
                Progress = 100,
                HideOpenLink = isCancelled,
                HideElementCount = isCancelled,
            };
        }

        private void HandleProcess(DiffAndMergeProgress progress)
        {
            _logger.LogInformation($"{progress.Information} {progress.ItemsHandled} elements of {progress.ItemCount}");
            // CurrentProgress is a fraction; 0.375 becomes 37, since the cast truncates.
            _context.SetCurrentProgress((int)(100 * progress.CurrentProgress));
            if (progress.HasError)
            {
                _context.SetHasError(true);
            }
        }

        public StatusResponse GetValidateStatus()
        {
            bool hasError = _context.HasError();
            var validatedMergeContext = _context.GetValidatedMergeContext();

            return new StatusResponse
            {
                EntriesCount = validatedMergeContext?.MergeGraph?.VertexCount ?? 0,
                Information = validatedMergeContext?.Information,
                IsCompleted = validatedMergeContext != null && validatedMergeContext.IsCompleted,
                HasError = hasError
            };
        }

        public StatusResponse Validate()
        {
            var activePreMergeContext = _context.GetActivePreMergeContext();
            var validatedMergeContext = _context.GetValidatedMergeContext();

            if (activePreMergeContext == null)
            {
                throw new ApplicationException("No active pre-merge context available");
            }

            var lastValidatedMergeContext = validatedMergeContext;
            // The progress callback logs the vertex count of the previously validated context, not
            // of the one being built now.
            validatedMergeContext = _diffAndMergeManager.Validate(activePreMergeContext, new Progress<DiffAndMergeProgress>(dp => { _logger.LogInformation("{0} elements. {1}", lastValidatedMergeContext?.MergeGraph != null ? lastValidatedMergeContext.MergeGraph.VertexCount : 0, dp.Information); }));

            // HasError is the flag stored in the context, not the result of this validation.
            var hasError = _context.HasError();

            return new StatusResponse
            {
                EntriesCount = validatedMergeContext.MergeGraph?.VertexCount ?? 0,
                Information = validatedMergeContext.Information,
                IsCompleted = validatedMergeContext.IsCompleted,
                HasError = hasError
            };
        }

        /// <summary>
        /// Inserts information for an element on the target branch, depending on certain conditions.
        /// </summary>
        /// <param name="command">Under which conditions to set information for the element.</param>
        public UseResponse UseFromBranch(ClientPostCommand command)
        {
            // Command.Elements must not be null here, even when UseAll later replaces the set with
            // every key from the merge entry lookup.
            var idSet = new HashSet<string>(command.Elements);

            var mergeEntryLookup = _context.GetMergeEntryLookup();
            var preMergeContext = _context.GetActivePreMergeContext();
#if OTHER_VERSION // the built 027 MergeManager has no GetInstance; it is made below for the pre-merge context
            var mergeManager = MergeManager.GetInstance(LogManager.LoggerFactory);
#endif

            if (command.UseAll)
            {
                idSet = new HashSet<string>(mergeEntryLookup.Keys);
            }

            var mergeEntriesAffected = new HashSet<MergeEntry>();
            IReadOnlyCollection<string> whitelist = null;
            // Without a query restriction the whitelist stays null and is passed on as null.
            if (command.TakeQueryMatchingElementsOnly)
            {
                var filterResult = _filterQueryManager.GetTreeWhitelist(command.ElementsQuery, command.DiagramsQuery);
                whitelist = filterResult.Whitelist;
            }

#if OTHER_VERSION // the built MergeManager's UseFromBranch takes the context from its constructor and the ids as Identifier collections
            var mergeEntryGuidsAffected = mergeManager.UseFromBranch(preMergeContext, idSet, mergeEntriesAffected, command.Branch, command.UseRecursive, whitelist);
#else
            var mergeEntryGuidsAffected = new MergeManager(LogManager.LoggerFactory, preMergeContext, new StackDependencyResolver())
                .UseFromBranch(idSet.ToIdCollection(), mergeEntriesAffected, command.Branch, command.UseRecursive, whitelist?.ToIdReadOnlyCollection());
#endif
            if (mergeEntryGuidsAffected.Any())
            {
                _context.SetHasUserChanges();
            }
            return new UseResponse
            {
                MergeEntriesAffected = mergeEntryGuidsAffected
                                           .Where(x => !mergeEntriesAffected.Contains(x))
                                           .Select(x => x.Guid)
            };
        }

        private string GetNewModelLocation()
        {
            return ModelSourceConfig.GetModelTypeConfiguration("").GetConnectionStringWithSchema(_userSessionManager.CreateNewMergeOutputPath());
        }
    }
}
