/*
 * Describes a repository location with an alias and a relative-path flag, serialized to JSON
 * through the marked properties, and compares instances by value across all three properties.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AlraNex.Packager.Configuration
{
    public class RepositoryPath : IEquatable<RepositoryPath>
    {

        #region Properties

        [JsonProperty]
        public string Location { get; set; }
        [JsonProperty]
        public string Alias { get; set; }
        [JsonProperty]
        public bool IsRelative { get; set; }
        #endregion
        #region Methods
        public override bool Equals(object obj)
        {
            return Equals(obj as RepositoryPath);
        }

        public bool Equals(RepositoryPath other)
        {
            // Location and Alias use string ==, which is ordinal and case-sensitive; two null
            // strings count as equal.
            return other != null &&
                   Location == other.Location &&
                   Alias == other.Alias &&
                   IsRelative == other.IsRelative;
        }

        public override int GetHashCode()
        {
            int hashCode = 1955161517;
            // Only Location and Alias feed the hash, so paths differing only in IsRelative share a
            // hash yet compare unequal; equal instances still always hash alike.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Location);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Alias);
            return hashCode;
        }

        public static bool operator ==(RepositoryPath left, RepositoryPath right)
        {
            // The default comparer handles a null on either side, so two null references compare
            // equal and no Equals call is made on null.
            return EqualityComparer<RepositoryPath>.Default.Equals(left, right);
        }

        public static bool operator !=(RepositoryPath left, RepositoryPath right)
        {
            return !(left == right);
        }
        #endregion
    }
}
