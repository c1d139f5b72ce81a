/*
 * Checks whether a string has the shape of Base64 text.
 */
using System.Text.RegularExpressions;

namespace AlraNex.Backend.Implementation.Utils;

public static class StringUtils
{
  public static bool IsBase64Encoded(string? @string)
  {
    if (string.IsNullOrEmpty(@string))
      return false;

    // Cleanup original string.
    @string = @string.Trim();

    // After trimming, the length must be a multiple of four and only letters, digits, '+' and '/'
    // may appear, followed by at most three '='. "QUJD" passes and "QUJ" fails on length.
    return@string.Length % 4 == 0 && Regex.IsMatch(@string, @"^[a-zA-Z0-9\+/]*={0,3}$", RegexOptions.None);
  }
}
