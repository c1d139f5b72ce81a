/*
 * Classifies version identifiers: SHA-1 hashes, all-digit SVN revisions, and placeholder values
 * standing for a Git or SVN working copy.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class VersionControlSystemUtil
    {
        private static readonly Regex s_sha1Regex = new Regex("[0-9a-f]{40}");

        public static bool IsSha1Hash(string sha1)
        {
            // The regex is unanchored and case-sensitive, but with the length fixed at 40 a match
            // means all characters are 0-9 or a-f, so uppercase hex is rejected.
            return !string.IsNullOrEmpty(sha1) && sha1.Length == 40 && s_sha1Regex.Matches(sha1).Count > 0;
        }

        public static bool IsSvnRevision(string revision)
        {
            return !string.IsNullOrEmpty(revision) && revision.All(char.IsDigit);
        }

        public static bool IsGitWorkingCopySha1(string sha1)
        {
            // A string of only '0' characters counts as the working-copy value. An empty string
            // also passes, since All is true when there are no elements.
            return sha1.All((ch => { return ch.Equals('0'); }));
        }

        public static bool IsSvnWorkingCopyRevision(string revision)
        {
            return revision.Equals("UNSPECIFIED") || revision.Equals("WC") || revision.Equals("BASE");
        }
    }
}
