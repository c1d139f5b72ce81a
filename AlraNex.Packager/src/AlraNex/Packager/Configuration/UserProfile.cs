/*
 * Pairs a user name with that user's repository paths for JSON storage.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AlraNex.Packager.Configuration
{
    public class UserProfile
    {
        [JsonProperty]
        public string? User { get; set; }
        [JsonProperty]
        public IEnumerable<RepositoryPath>? RepoPaths { get; set; }
    }
}
