/*
 * Masks credentials in a connection string: after EaDbConnectionProvider's own sanitizing, the
 * values of User, User ID, UID, Password and PWD keys, in any letter case, become ****.
 */
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using System.Text.RegularExpressions;

namespace AlraNex.DiffAndMerge.DataContracts.Extensions
{
    public static class StringExtensions
    {
        public static string SanitizeConnectionStringIgnoreCase(this string connectionString)
        {
            connectionString = EaDbConnectionProvider.SanitizeConnectionString(connectionString);
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(User\s*(ID)?\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(UID\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);
            // A value is either a double-quoted string or runs to the next semicolon, so
            // Server=x;Password=abc;PWD="a;b" becomes Server=x;Password=****;PWD=****.
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(Password\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(PWD\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);
            return connectionString;
        }
    }
}
