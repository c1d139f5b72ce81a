/*
 * Serializable repository location entry that RepositoryPathStore saves per user and compares by
 * value. Equality needs the same Location, Alias and IsRelative, so entries that differ only in
 * IsRelative are unequal.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AlraNex.Packager.Configuration
{
    public class RepositoryPath : IEquatable<RepositoryPath>
    {
        [JsonProperty]
        public string? Location { get; set; }

        [JsonProperty]
        public string? Alias { get; set; }

        [JsonProperty]
        public bool IsRelative { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as RepositoryPath);
        }

        public bool Equals(RepositoryPath? other)
        {
            return other is not null &&
                   Location == other.Location &&
                   Alias == other.Alias &&
                   IsRelative == other.IsRelative;
        }

        public override int GetHashCode()
        {
            // IsRelative is left out of the hash, but equal entries always share Location and
            // Alias, so equal entries still get equal hash codes.
            int hashCode = 1955161517;
            hashCode = hashCode * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Location);
            hashCode = hashCode * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Alias);
            return hashCode;
        }

        /// <summary>
        /// The default comparer handles null operands before calling Equals, so two nulls compare
        /// equal and one null compares unequal.
        /// </summary>
        public static bool operator ==(RepositoryPath left, RepositoryPath right)
        {
            return EqualityComparer<RepositoryPath>.Default.Equals(left, right);
        }

        public static bool operator !=(RepositoryPath left, RepositoryPath right)
        {
            return !(left == right);
        }
    }
}
