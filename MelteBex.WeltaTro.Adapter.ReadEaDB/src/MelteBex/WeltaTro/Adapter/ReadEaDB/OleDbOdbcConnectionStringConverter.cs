/*
 * Turns an OLE DB or ODBC connection string into an EaNativeConnection in two steps. The
 * constructor splits the input into key/value pairs once. ConvertoToEaNative then reads those
 * pairs through Find to work out the database type, server, user and password. Failures are
 * recorded in ErrorMessage and IsValid instead of being thrown. Once either step has failed, the
 * instance stays invalid and conversion returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB;

/// <summary>
/// Converts an OLE DB or ODBC connection string into an <see cref="EaNativeConnection"/>.
/// </summary>
public class OleDbOdbcConnectionStringConverter
{
    /// <summary>
    /// Keys keep their input case, so keys differing only in case are separate entries. Find
    /// matches them case-insensitively. The field stays null when no pair matched.
    /// </summary>
    private Dictionary<string, string>? _connectionStringKeys;
    private string? _errorMessage;
    /// <summary>
    /// Starts true and is only ever set to false, by a parsing or conversion failure; nothing
    /// resets it.
    /// </summary>
    private bool _isValid = true;

    /// <summary>
    /// Initializes a new instance of <see cref="OleDbOdbcConnectionStringConverter" /> using the supplied <paramref name="input" />.
    /// </summary>
    /// <param name="input">connection string</param>
    public OleDbOdbcConnectionStringConverter(string input)
    {
        InitialParsing(input);
    }

    /// <summary>
    /// if ErrorMessage is not empty, there is a problem converting the input string.
    /// </summary>
    public string? ErrorMessage => _errorMessage;

    /// <summary>
    /// if IsValid is false, there is a problem converting the input string.
    /// </summary>
    public bool IsValid => _isValid;

    /// <summary>
    /// Creates a <see cref="EaNativeConnection"/> representing the
    /// connection string provided to the constructor.
    /// </summary>
    /// <returns>EA native connection</returns>
    public EaNativeConnection? ConvertoToEaNative()
    {
        EaNativeConnection? eaNativeConnection;
        // After a failed parse, ErrorMessage already holds the parsing reason and no conversion is
        // attempted.
        if (!_isValid)
        {
            return null;
        }

        try
        {
            // GetDatabaseType throws NotSupportedException when no type can be worked out; the
            // catch below turns that into ErrorMessage.
            eaNativeConnection = new EaNativeConnection(GetDatabaseType(), GetDatabaseServer(), GetUserId(), GetPassword());
        }
        catch (Exception ex)
        {
            // Marking the instance invalid makes any later call return null at the check above.
            _isValid = false;
            _errorMessage = FormatErrorMessage("A problem occured while converting the connection string", ex);
            eaNativeConnection = null;
        }

        return eaNativeConnection;
    }

    private void InitialParsing(string input)
    {
        try
        {
            var connectionStringKeysAndValues = FindValidKeysAndValuePairs(input);
            if (connectionStringKeysAndValues.Any())
            {
                _connectionStringKeys = new Dictionary<string, string>();
            }
            else
            {
                // Reached when the regex finds no "key=value" piece at all, for example for an
                // empty input.
                _errorMessage = "This connection string does not seem to be a provider=something connection string";
                _isValid = false;
                return;
            }

            foreach (var connectionStringLine in connectionStringKeysAndValues)
            {
                var keyValueSeparatorPosition = connectionStringLine.IndexOf('=');
                // Skips any piece with no "=" or with "=" as its first character, since it has no
                // key.
                if (keyValueSeparatorPosition <= 0)
                {
                    continue;
                }

                var key = connectionStringLine.Substring(0, keyValueSeparatorPosition).Trim();
                
                var value = connectionStringLine.Substring(keyValueSeparatorPosition + 1).Trim();
                // Strips one pair of matching outer quotes: "'abc'" becomes abc. A lone quote, or
                // mismatched quotes such as 'abc", are kept as written.
                if (value.Length >= 2)
                {
                    if ((value[0] == '\'' && value[value.Length - 1] == '\'') || (value[0] == '\"' && value[value.Length - 1] == '\"'))
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                }

                // An exact duplicate key overwrites the earlier value, so the last occurrence
                // wins.
                _connectionStringKeys[key] = value;
            }
        }
        catch (Exception ex)
        {
            _isValid = false;
            _errorMessage = FormatErrorMessage("A problem occured while parsing the connection string", ex);
        }
    }

    private string? GetPassword()
    {
        // Names are tried in order, and the first one with a value wins.
        return  Find("PASSWORD", "PASS");
    }

    private string? GetUserId() => Find("User ID", "UID", "USER");

    private DatabaseServer GetDatabaseServer()
    {
        // get data source
        var serverName = Find("DATA SOURCE", "Server") ?? string.Empty;
        var databaseName = Find("Database", "Initial Catalog") ?? string.Empty;
        // A missing port, or one that is not a ushort such as "70000", gives a null port.
        ushort? port = ushort.TryParse(Find("Port"), out var value) ? value : null;
        return new DatabaseServer(serverName, port, databaseName);
    }

    private int GetDatabaseType()
    {
        var provider = Find("Provider");
        var segmentString = Find("Dbq");
        var dbmsType = Find("DBMS_TYPE");

        // A numeric DBMS_TYPE is returned as given, without further checks. A non-numeric one
        // falls through to guessing.
        if (!string.IsNullOrWhiteSpace(dbmsType) && int.TryParse(dbmsType, out var selectedType))
        {
            return selectedType;
        }

        // trying guessing of type:

        if (!string.IsNullOrWhiteSpace(provider))
        {
            var lowerProvider = provider.ToLowerInvariant();
            // The checks run in order, so a provider such as "MySQL ODBC" lowercases to "mysql
            // odbc", contains "sql", and returns MsSql before the "my" check is reached.
            if (lowerProvider.Contains("sql") || lowerProvider.Contains("oledb"))
            {
                return DatabaseType.MsSql;
            }

            if (lowerProvider.Contains("my"))
            {
                return DatabaseType.MySql;
            }

            if (lowerProvider.Contains("oracle"))
            {
                return DatabaseType.Oracle;
            }

            if (lowerProvider.Contains("maria"))
            {
                return DatabaseType.MariaDB;
            }
        }

        if (!string.IsNullOrWhiteSpace(segmentString))
        {
            var lowerSegment = segmentString.ToLowerInvariant();
            // Matches only the whole phrase "sql native client", not just "sql".
            if (lowerSegment.Contains("sql native client"))
            {
                return DatabaseType.MsSql;
            }

            if (lowerSegment.Contains("my"))
            {
                return DatabaseType.MySql;
            }

            if (lowerSegment.Contains("oracle"))
            {
                return DatabaseType.Oracle;
            }

            if (lowerSegment.Contains("maria"))
            {
                return DatabaseType.MariaDB;
            }
        }

        // Raised only when DBMS_TYPE, Provider and Dbq all fail to give a type.
        throw new NotSupportedException(
            $"Cannot identify database type from provided connection string. Provider=\"{provider}\" | Dbq=\"{segmentString}\" | DBMS_TYPE=\"{dbmsType}\"");
    }

    private IEnumerable<string> FindValidKeysAndValuePairs(string input)
    {
        // Each match is a key of words and spaces, "=", and the shortest value up to ";" or the end, so
        // "Provider=X;Server=Y" gives two pairs; a value that itself contains ";" is cut at that
        // ";".
        return Regex.Matches(input, "(\\w[\\w ]*=(.+?))($|;)").Select(m => m.Value.Trim()).Where(s => !string.IsNullOrEmpty(s));
    }

    private string? Find(params string[] possibleKeyNames)
    {
        // When a key is absent, FirstOrDefault yields a default pair whose Value is null. This
        // lets the next line fall through to the next candidate name.
        var candidateValues = possibleKeyNames.Select(name => _connectionStringKeys?.FirstOrDefault(p => p.Key.Equals(name, StringComparison.OrdinalIgnoreCase)).Value);
        return candidateValues.FirstOrDefault(p => p != null);
    }
    
    private string FormatErrorMessage(string input, Exception ex)
    {
        // Example: "A problem occured while parsing the connection string: ArgumentException:
        // <message>".
        return $"{input}: {ex.GetType().Name}: {ex.Message}";
    }
}
