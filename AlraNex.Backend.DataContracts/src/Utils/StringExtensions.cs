/*
 * Masks credentials in a connection string. The string first goes through
 * EaDbConnectionProvider.SanitizeConnectionString, then the User ID, UID, Password and PWD values
 * are replaced with ****, matching the keys case-insensitively.
 */
using System.Text.RegularExpressions;
using MelteBex.WeltaTro.Adapter.ReadEaDB;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class StringExtensions
    {
        public static string SanitizeConnectionStringIgnoreCase(this string connectionString)
        {
            connectionString = EaDbConnectionProvider.SanitizeConnectionString(connectionString);

            // Only the value is replaced, keeping the key and separator. An unquoted value runs up
            // to the next semicolon, a quoted one to its closing quote, so pwd="a;b" becomes
            // pwd=****. The optional ID also catches a bare User= key.
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(User\s*(ID)?\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(UID\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(Password\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);
            connectionString = Regex.Replace(connectionString, @"(\s*|;)(PWD\s*=\s*)([^""][^;]*|""[^""]*"")", "$1$2****", RegexOptions.IgnoreCase);

            return connectionString;
        }
    }
}
