/*
 * Splits a connection string into a file path and an optional zip archive entry. When the whole
 * string is not an existing file, the text after the last '!' is treated as the entry name.
 */
using AlraNex.ModelSourceConnector.Contract;
using System;
using System.IO;
using System.IO.Compression;

internal static class ConnectionStringParser
{
  internal static ConnectionDetails GetConnectionDetails(string connectionString)
  {
    var archiveDetails = TryGetArchiveDetails(connectionString);
    var filePath = archiveDetails?.Item1 ?? connectionString;
    var fileExists = File.Exists(filePath);

    return new ConnectionDetails(connectionString, true, false, fileExists)
    {
      FilePath = filePath,
      FileExists = fileExists,
      IsArchive = archiveDetails != null,
      ArchiveEntry = archiveDetails?.Item2
    };
  }

  /// <summary>
  /// For example, "m.zip!a.qea" gives ("m.zip", "a.qea") when m.zip exists and is a zip with at
  /// least one entry. An existing zip named directly gives an empty entry name. Anything else
  /// returns null, including unreadable or corrupt files, whose IO and InvalidData exceptions are
  /// swallowed.
  /// </summary>
  private static Tuple<string, string> TryGetArchiveDetails(string connectionString)
  {
    var filePath = connectionString;
    var archiveEntryName = string.Empty;

    if (!File.Exists(filePath) && filePath.Contains('!'))
    {
      archiveEntryName = connectionString.Substring(connectionString.LastIndexOf('!')+1);
      filePath = filePath.Substring(0, connectionString.LastIndexOf('!'));
    }

    if (File.Exists(filePath))
    {
      try
      {
        using var archive = ZipFile.OpenRead(filePath);
        if (archive.Entries.Count > 0)
          return new Tuple<string, string>(filePath, archiveEntryName);
      }
      catch (InvalidDataException) {}
      catch (IOException) {}
    }
    return null;
  }
}
