using System.Linq;
using System.Text.RegularExpressions;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class VersionControlSystemUtil
    {
        private static readonly Regex Sha1Regex = new Regex("[0-9a-f]{40}"); // NOSONAR "Alphabet is intended"

        /// <summary>
        /// Check if string is a valid Sha1 hash
        /// </summary>
        /// <param name="sha1"></param>
        /// <returns>True if it is a Sha1 hash</returns>
        public static bool IsSha1Hash(string sha1)
        {
            // The length check is what makes the unanchored pattern cover the whole string, so
            // only 40 lowercase hex characters pass.
            return !string.IsNullOrEmpty(sha1)
                   && sha1.Length == 40
                   && Sha1Regex.Matches(sha1).Count > 0;
        }

        /// <summary>
        /// Check if string could be a valid SVN revision
        /// </summary>
        /// <param name="revision"></param>
        /// <returns>true if string is a number</returns>
        public static bool IsSvnRevision(string revision)
        {
            return !string.IsNullOrEmpty(revision) && revision.All(char.IsDigit);
        }

        /// <summary>
        /// Checks if the given SHA1 hash represents the Git working copy.
        /// </summary>
        /// <param name="sha1">The SHA1 hash to check.</param>
        /// <returns>True if the SHA1 represents the Git working copy, otherwise false.</returns>
        public static bool IsGitWorkingCopySha1 (string sha1)
        {
            // Any all-zero string passes whatever its length, and an empty string also returns
            // true. A null argument throws.
            return sha1.All(a => a.Equals('0'));
        }
    }
}
