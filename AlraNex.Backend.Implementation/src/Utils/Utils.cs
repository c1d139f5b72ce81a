/*
 * Shared helpers: adding an English plural "s", mapping Branch values to and from letter codes,
 * picking an icon file for a model schema, and checking HTTP URLs for form and reachability.
 */
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using Microsoft.Extensions.DependencyInjection;


namespace AlraNex.Backend.Implementation.Utils;

public class Utils
{
  /// <summary>
  /// Any count other than exactly 1, including 0 and negative counts, appends "s", so ("file", 0)
  /// gives "files".
  /// </summary>
  public static string Pluralize(string term, int count)
  {
    if (count == 1)
      return term;
    else
      return term + "s";
  }

  public static string Pluralize(string term, long count)
  {
    if(count == 1)
      return term;
    else
      return term + "s";
  }

  /// <summary>
  /// Branch.None and any unlisted value give an empty string, which BranchFromString turns back
  /// into Branch.None. "M" turns back into Merged.
  /// </summary>
  public static string Normalize(Branch branch)
  {
    switch (branch)
    {
      case Branch.A:
        return "A";
      case Branch.B:
        return "B";
      case Branch.Merged:
        return "M";
      default:
        return "";
    }
  }

  /// <summary>
  /// Schemas are matched exactly, including the "://" suffix. Unknown schemas use file.png, the
  /// same icon as mdxml.
  /// </summary>
  public static string GetIcon(string modelSchema)
  {
    return modelSchema switch
    {
      "qea+file://" => "ea.png",
      "mdxml://" => "file.png",
      "mpms://" => "mpms.ico",
      "dbms://" or "odbc://" or "oledb://" => "database.png",
      "sysml2://" => "sysml2.png",
      "rawumm://" => "mpms.ico",
      _ => "file.png"
    };
  }

  /// <summary>
  /// Matching is case-sensitive. "Merged" is accepted as well as "M", and anything else, such as
  /// "a", gives Branch.None.
  /// </summary>
  public static Branch BranchFromString(string text)
  {
    if (text == "A")
    {
      return Branch.A;
    }
    else if (text == "B")
    {
      return Branch.B;
    }
    else if (text == "M" || text == "Merged")
    {
      return Branch.Merged;
    }
    else
    {
      return Branch.None;
    }
  }

  public static bool IsValidHttpUrl(string? url)
  {
    return !string.IsNullOrEmpty(url) && (Uri.TryCreate(url, UriKind.Absolute, out var uriResult)
                                          && (uriResult.Scheme == Uri.UriSchemeHttp ||
                                              uriResult.Scheme == Uri.UriSchemeHttps));
  }

  /// <summary>
  /// Any HTTP response counts as reachable, including error status codes. False comes only from a
  /// thrown exception, such as a network failure, an invalid url or the 15-second timeout. The call
  /// blocks the calling thread until it finishes.
  /// </summary>
  public static bool IsReachable(string url)
  {
    try
    {
      using var httpClient = new HttpClient();
      httpClient.Timeout = TimeSpan.FromSeconds(15);
      return httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Head, url)).GetAwaiter().GetResult() != null;
    }
    catch (Exception)                    
    {
      return false;
    }
  }
}
