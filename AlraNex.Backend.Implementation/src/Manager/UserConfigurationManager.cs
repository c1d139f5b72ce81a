/*
 * Keeps the user's UserConfiguration as one shared instance, loaded from an XML file when the
 * private constructor runs. A missing file is replaced by a new configuration whose public filters
 * path points at the demo file, and it is saved at once. If loading or creating throws, an
 * existing file is copied to a time-stamped "Configuration-invalid-" file in the same directory,
 * deleted, and a new default file is written. The finally block supplies an empty configuration
 * when nothing was assigned.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using AlraNex.Configuration;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Interfaces;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Manager
{
    public class UserConfigurationManager : IUserConfigurationService
    {
        private static readonly UserConfigurationManager _instance = new UserConfigurationManager();
        private readonly ILogger _logger = LogManager.CreateLogger<UserConfigurationManager>();
        private readonly XmlSerializer _serializer;
        private UserConfiguration _configuration;

        public static UserConfigurationManager Instance
        {
            get { return _instance; }
        }

        public UserConfiguration Configuration
        {
            get { return _configuration; }
            private set { _configuration = value; }
        }

        /// <summary>
        /// An explicit static constructor makes the instance field initialize on first use of the
        /// type rather than at an earlier point chosen by the runtime.
        /// </summary>
        static UserConfigurationManager()
        {
        }

        private UserConfigurationManager()
        {
            _serializer = new XmlSerializer(typeof(UserConfiguration));

            try
            {
                if (File.Exists(AlraNexConfiguration.Paths.UserConfigFilePath))
                    Load();
                else
                {
                    CreateFile("The configuration file has been recreated, because it was not found at: " + AlraNexConfiguration.Paths.UserConfigFilePath);
                }
            }
            catch (Exception x)
            {
                // Any exception from Load or the first CreateFile call lands here, including
                // malformed XML.
                _logger.LogWarning(x, x.Message);

                // The file time makes each copy's name differ, so an earlier invalid copy is not
                // overwritten.
                var invalidFilePath = Path.Combine(AlraNexConfiguration.Paths.UserConfigDirectoryPath, $"Configuration-invalid-{DateTime.Now.ToFileTime()}.xml");
                string message = String.Empty;
                if (File.Exists(AlraNexConfiguration.Paths.UserConfigFilePath))
                {
                    File.Copy(AlraNexConfiguration.Paths.UserConfigFilePath, invalidFilePath);
                    File.Delete(AlraNexConfiguration.Paths.UserConfigFilePath);
                    if (File.Exists(invalidFilePath))
                    {
                        message = " The invalid configuration has been copied to: " + invalidFilePath;
                    }
                }

                // This call is not guarded; if it throws, the exception leaves the constructor.
                CreateFile($"The configuration file has been recreated, because the file at {AlraNexConfiguration.Paths.UserConfigFilePath} was invalid." + message);
            }
            finally
            {
                if (Configuration == null)
                    Configuration = new UserConfiguration();
            }
        }

        private void CreateFile(string description)
        {
            // Configuration is assigned before Save, so a failing Save still leaves the defaults
            // in memory.
            Configuration =
                new UserConfiguration()
                {
                    PublicFiltersCsvFilePath = AlraNexConfiguration.Paths.PublicFiltersDemoFilePath,
                };
            Save();
            _logger.LogInformation(description);
            
        }

        private void Load()
        {
            using (TextReader tr = new StreamReader(AlraNexConfiguration.Paths.UserConfigFilePath))
            {
                Configuration = (UserConfiguration)_serializer.Deserialize(tr);
            }
        }

        private void Save()
        {
            // StreamWriter creates or overwrites the file but throws if the directory does not
            // exist.
            using (TextWriter tw = new StreamWriter(AlraNexConfiguration.Paths.UserConfigFilePath))
            {
                _serializer.Serialize(tw, Configuration);
            }
        }
    }
}
