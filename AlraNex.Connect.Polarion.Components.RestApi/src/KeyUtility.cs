/*
 * Parses identifiers from Polarion keys, which come in two shapes. One is a web API form that
 * starts with "subterra:" (matched ignoring case) and carries ${Project}, ${WorkItem} or
 * ${Module}{moduleFolder} tokens. The other is a plain reference form of slash-separated parts.
 * ExtractIdFromKey returns the piece named by a UriPartType, IsKey checks whether a key has the
 * shape for a type, and ExtractPartFromKey picks a slash-separated part by position. The class
 * keeps no state beyond a logger and constant tokens, and unsupported types in some branches throw
 * NotImplementedException.
 */
using System;
using NLog;
using AlraNex.Connect.Common.ApiConnector;

namespace AlraNex.Connect.Polarion.Components.RestApi
{
  public static class KeyUtility
  {
    private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

    private const string WEBAPI_KEY_PREFIX = "subterra:";
    private const string WEBAPI_KEY_DELIMITER_PROJECT = "${Project}";
    private const string WEBAPI_KEY_DELIMITER_WORKITEM = "${WorkItem}";
    private const string WEBAPI_KEY_DELIMITER_MODULE = "${Module}{moduleFolder}";
    /// <summary>
    /// Token lengths are precomputed so the id text can be sliced to start right after a matched
    /// token.
    /// </summary>
    private static readonly int WEBAPI_KEY_DELIMITER_WORKITEM_LENGTH = WEBAPI_KEY_DELIMITER_WORKITEM.Length;
    private static readonly int WEBAPI_KEY_DELIMITER_MODULE_LENGTH = WEBAPI_KEY_DELIMITER_MODULE.Length;

    /// <summary>
    /// Returns string.Empty for null, empty or unmatched input, and logs a warning for plain keys
    /// whose slash count or requested type isn't handled.
    /// </summary>
    public static string ExtractIdFromKey(UriPartType kindOfKey, string key)
    {
      if (string.IsNullOrEmpty(key)) return string.Empty;

      var keySpan = key.AsSpan();

      if (keySpan.StartsWith(WEBAPI_KEY_PREFIX.AsSpan(), StringComparison.OrdinalIgnoreCase))
      {
        // All three token positions are found up front, with -1 meaning absent, and each case
        // below chooses among them.
        var projectKeyIndex = keySpan.IndexOf(WEBAPI_KEY_DELIMITER_PROJECT.AsSpan());
        var workItemKeyIndex = keySpan.IndexOf(WEBAPI_KEY_DELIMITER_WORKITEM.AsSpan());
        var moduleKeyIndex = keySpan.IndexOf(WEBAPI_KEY_DELIMITER_MODULE.AsSpan());

        switch (kindOfKey)
        {
          case UriPartType.Project:
            if (projectKeyIndex == -1 && workItemKeyIndex == -1 && moduleKeyIndex == -1)
              return string.Empty;

            // The project id starts after the last slash and ends at the project token, else the
            // module token, else the work item token. For "subterra:a/P${WorkItem}W1" the slash is
            // at 10 and the token at 12, giving "P".
            var startOfProjectId = keySpan.LastIndexOf("/".AsSpan());
            if (startOfProjectId == -1) return string.Empty;

            startOfProjectId++;

            if (projectKeyIndex >= 0 || moduleKeyIndex >= 0)
            {
              var endOfProjectId = (projectKeyIndex >= 0) ? projectKeyIndex : moduleKeyIndex;

              return keySpan[startOfProjectId..endOfProjectId].ToString();
            }
            else
            {
              return keySpan[startOfProjectId..workItemKeyIndex].ToString();
            }

          case UriPartType.ProjectItem:
            if (workItemKeyIndex == -1) return string.Empty;

            // Everything after the work item token is the item id, so the example above yields
            // "W1".
            var startOfItemId = workItemKeyIndex + WEBAPI_KEY_DELIMITER_WORKITEM_LENGTH;

            return keySpan[startOfItemId..].ToString();

          case UriPartType.DocumentLocation:
          case UriPartType.Location:
          case UriPartType.Document:
            if (moduleKeyIndex == -1) return string.Empty;

            // The text after the module token holds a location and a document name split by "#".
            // For "Specs#Req", DocumentLocation gives "Specs/Req", Location gives "Specs" and
            // Document gives "Req".
            var documentLocationWithId = keySpan[(moduleKeyIndex + WEBAPI_KEY_DELIMITER_MODULE_LENGTH)..];

            switch (kindOfKey)
            {
              case UriPartType.DocumentLocation:
                return documentLocationWithId.ToString().Replace("#", "/");

              case UriPartType.Location:
                var cutStart = documentLocationWithId.IndexOf("#".AsSpan());

                return documentLocationWithId[..cutStart].ToString();

              case UriPartType.Document:
                var cutEnd = documentLocationWithId.IndexOf("#".AsSpan());

                return documentLocationWithId[(cutEnd + 1)..].ToString();

              default:
                throw new NotImplementedException($"Document - KeyType: {kindOfKey}");
            }

          default:
            throw new NotImplementedException($"KeyType: {kindOfKey}");
        }
      }
      else
      {
        // Without the prefix, the number of slashes decides the shape: no slash is a bare project,
        // one is project/item, and two is project/location/document.
        var countOfAllDelimiters = keySpan.Count("/".AsSpan());

        switch (countOfAllDelimiters) //reference mode
        {
          case 0:
            if (kindOfKey == UriPartType.Project)
              return keySpan.ToString();
            // Non-project types asked of a bare key fall through to the empty result.
            break;

          case 1:
            var indexOfDelimiter = keySpan.IndexOf("/".AsSpan());
            if (indexOfDelimiter == -1) return string.Empty;

            switch (kindOfKey)
            {
              case UriPartType.Project:
                // For "P/W1", Project is "P" and ProjectItem is "W1".
                return keySpan[0..indexOfDelimiter].ToString();

              case UriPartType.ProjectItem:
                return keySpan[(indexOfDelimiter + 1)..].ToString();

              default:
                _logger.Warn($"Invalid KeyType: {kindOfKey} ({key})");
                break;
            }
            break;

          case 2:
            var indexOfDelimiter1 = keySpan.IndexOf("/".AsSpan());
            if (indexOfDelimiter1 == -1) return string.Empty;

            // For "P/Specs/Req", the tail after the first slash is "Specs/Req". DocumentLocation
            // returns it whole, while Location and Document split it again at its slash.
            var keyWithout1sDelimiter = keySpan[(indexOfDelimiter1 + 1)..];
            var indexOfDelimiter2 = keyWithout1sDelimiter.IndexOf("/".AsSpan());

            switch (kindOfKey)
            {
              case UriPartType.Project:
                return keySpan[0..indexOfDelimiter1].ToString();

              case UriPartType.DocumentLocation:
                return keySpan[(indexOfDelimiter1 + 1)..].ToString();

              case UriPartType.Location:
                return keyWithout1sDelimiter[0..indexOfDelimiter2].ToString();

              case UriPartType.Document:
                return keyWithout1sDelimiter[(indexOfDelimiter2 + 1)..].ToString();

              default:
                _logger.Warn($"Invalid KeyType: {kindOfKey} ({key})");
                break;
            }
            break;

          default:
            _logger.Warn($"Not a valid polarion id: {key}");
            break;
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// For prefixed keys, only Project, ProjectItem and DocumentLocation are accepted, and the key
    /// matches when it contains that type's token.
    /// </summary>
    public static bool IsKey(UriPartType keyType, string key)
    {
      var keySpan = key.AsSpan();

      if (keySpan.StartsWith(WEBAPI_KEY_PREFIX.AsSpan(), StringComparison.OrdinalIgnoreCase))
      {
        var stringToFind = string.Empty;

        switch (keyType)
        {
          case UriPartType.Project:
            stringToFind = WEBAPI_KEY_DELIMITER_PROJECT;
            break;
          case UriPartType.ProjectItem:
            stringToFind = WEBAPI_KEY_DELIMITER_WORKITEM;
            break;
          case UriPartType.DocumentLocation:
            stringToFind = WEBAPI_KEY_DELIMITER_MODULE;
            break;
          default:
            throw new NotImplementedException($"{nameof(UriPartType)}:{keyType}");
        }

        return keySpan.IndexOf(stringToFind.AsSpan()) != -1;
      }
      else
      {
        // A plain key containing the external GUID reference separator is never treated as any
        // type.
        var count = keySpan.Count(ReferenceTargetExternalGuid.Separator.AsSpan());

        if (count > 0) return false;

        // Trailing slashes are trimmed before counting, so "P/W1/" counts one slash and matches
        // ProjectItem. A work item link needs four slashes.
        var countOfDelimitersWithoutEndDelimiter = keySpan.TrimEnd("/".AsSpan()).Count("/".AsSpan());

        switch (keyType)
        {
          case UriPartType.Project:
            return countOfDelimitersWithoutEndDelimiter == 0 && keySpan.Length > 0;

          case UriPartType.ProjectItem:
            return countOfDelimitersWithoutEndDelimiter == 1;

          case UriPartType.DocumentLocation:
          case UriPartType.Location:
          case UriPartType.Document:
          case UriPartType.Attachment:
            return countOfDelimitersWithoutEndDelimiter == 2;

          case UriPartType.WorkItemLink:
            return countOfDelimitersWithoutEndDelimiter == 4;

          default:
            return false;
        }
      }
    }

    /// <summary>
    /// True when the key has at least one slash; null or empty gives false.
    /// </summary>
    public static bool IsMultipartKey(string key)
    {
      if (string.IsNullOrEmpty(key)) return false;

      int count = key.AsSpan().Count("/".AsSpan());

      return count > 0;
    }

    public static string ExtractPartFromKey(IdPart idPart, string key)
    {
      // The enum's numeric value serves as the array index, and a part beyond the split length
      // yields an empty string.
      static string GetValueByEnum(string[] splittedId, IdPart e)
      {
        if (splittedId.Length <= (int)e) return string.Empty;

        return splittedId[(int)e];
      }

      if (string.IsNullOrEmpty(key)) return string.Empty;

      int countOfDelimiter = key.AsSpan().Count("/".AsSpan());

      // A key with no slash is returned whole only for IdPart.First.
      if (countOfDelimiter == 0 && idPart == IdPart.First) return key;
      if (countOfDelimiter == 0) return string.Empty;

      // Empty segments are dropped and each segment is trimmed, so "A//B " splits into "A" and
      // "B", which shifts positions when slashes repeat.
      var splittedId = key.Split('/', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

      switch (idPart)
      {
        case IdPart.First:
        case IdPart.Second:
        case IdPart.Third:
        case IdPart.Fourth:
        case IdPart.Fifth:
          return GetValueByEnum(splittedId, idPart);

        default:
          throw new NotImplementedException($"{nameof(IdPart)}: {idPart}");
      }
    }

    /// <summary>
    /// Accepts any format Guid.TryParse understands and discards the parsed value.
    /// </summary>
    public static bool IsGuid(string id)
    {
      return Guid.TryParse(id, out var _);
    }
  }
}
