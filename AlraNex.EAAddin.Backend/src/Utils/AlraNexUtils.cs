using AlraNex.Configuration;
using AlraNex.GitIntegration;
#if OTHER_VERSION // namespace AlraNex.Packager.AlraNexInteraction is kept out of the build (006 csproj); 039 builds AlraNex.Packager.IPackagerAlraNexInteraction
using AlraNex.Packager.AlraNexInteraction;
#endif
using AlraNex.Packager;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using Revision = AlraNex.EAAddin.Backend.DataContracts.ViewModels.Revision;

namespace AlraNex.EAAddin.Backend.Utils
{
    #region Class AlraNexUtils

    /// <summary>
    /// Util class that helps starting other applications (such as AlraNex).
    /// </summary>
    public class AlraNexUtils
    {
        #region Public Properties

        /// <summary>
        /// Hook to assign a different <see cref="CreateAlraNexInstance" /> 
        /// method. This is used mostly in test scenarios, when already existing
        /// <see cref="CreateAlraNexInstance"/> could not be used.
        /// </summary>
        public static Func<string, IPackagerAlraNexInteraction> OnCreateAlraNexInstance { get; set; }

        #endregion

        /// <summary>
        /// Starts "AlraNex.exe" with the required arguments
        /// </summary>
        public static void CompareWithAlraNex(ILoggerFactory loggerFactory, string filePath, Revision revision1, Revision revision2)
        {
            var logger = loggerFactory.CreateLogger("SystemLogger");
            var currentLogger = loggerFactory.CreateLogger<AlraNexUtils>();

            // Checked before any revisions are checked out, so a missing executable leaves no
            // temporary files behind.
            string alraNexExe = AlraNexConfiguration.Paths.AlraNexExe;
            if (!File.Exists(alraNexExe))
            {
                logger.LogInformation($"Could not find AlraNexStarter.exe under {alraNexExe}.");
                throw new ApplicationException($"Could not start AlraNex, since it is not installed on this system.");
            }
            try
            {
                var gi = new GitIntegration.GitIntegration(loggerFactory);
                DiffDetails diffDetails = gi.CreateDiffDetails(filePath, revision1.Sha, revision2.Sha);

                // The newer revision is passed as "mine" and the older one as both "base" and
                // "theirs", so the tool shows a two-way diff with the older file as common
                // ancestor.
                var arguments = $@"--diff --vcs --base=""{diffDetails.File2}"" --mine=""{diffDetails.File1}"" --mineAlias=""Newer"" --theirs=""{diffDetails.File2}"" --theirsAlias=""Older""";

                var process = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = alraNexExe,
                        Arguments = arguments,
                        WorkingDirectory = Path.GetDirectoryName(alraNexExe),
                        CreateNoWindow = true,
                    },
                };

                //allow event handlers
                process.EnableRaisingEvents = true;

                // The process runs on its own thread so the caller returns at once; exceptions
                // thrown inside this thread are not caught by the surrounding try block.
                new Thread(() =>
                {
                    logger.LogInformation($"Starting with arguments: {process.StartInfo.FileName} {process.StartInfo.Arguments}");
                    if (process.Start())
                    {
                        // Blocks only this background thread; the temporary checkout is kept until
                        // the tool is closed, because it still reads the files.
                        process.WaitForExit();
                        currentLogger.LogInformation("AlraNex exited with code: '{0}'", process.ExitCode);

                        // Cleanup happens only after a successful start and exit; if Start returns
                        // false the storage directory is left in place.
                        Helper.SafeDeleteDirectoryRecursively(currentLogger, diffDetails.StorageDirectory);
                    }
                    else
                    {
                        currentLogger.LogWarning($"The {process.StartInfo.FileName} has exited with code {process.ExitCode}");
                    }
                }).Start();
            }
            catch (Exception ex)
            {
                currentLogger.LogWarning(ex, message: ex.Message);
                throw;
            }
        }

        public static IPackagerAlraNexInteraction CreateAlraNexInstance(string connectionString)
        {
            // Returns null when no hook is assigned; callers must handle a null instance.
            return OnCreateAlraNexInstance?.Invoke(connectionString);
        }
    }
    #endregion
}
