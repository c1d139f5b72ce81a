/*
 * Builds one example model description per branch, Base, Left and Right, each pointing at a file
 * in a fixed examples folder under the shared application-data path.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlraNex.Backend.Implementation.Manager
{
    public class ConfigManager
    {
        public static Dictionary<Branch, ExampleModel> GetExampleModels()
        {
            var commonApplicationData = Path.Combine(AlraNexConfiguration.Paths.CommonApplicationData, "ExampleVendor", "AlraNex");

            // Each file is named after its branch plus the default model extension, so Left maps
            // to "Left" followed by that extension, and the flag passed along is true only when
            // the current session edition is Web.
            return new[] { Branch.Base, Branch.Left, Branch.Right }
                .ToDictionary(b => b, b => new ExampleModel(Path.Combine(commonApplicationData, "Examples", $"{b}{AlraNexConstants.DEFAULT_MODEL_EXTENSION}"), UserSessionManager.CurrentEdition == Edition.Web));
        }
    }
}
