/*
 * Tests whether text looks like Base64 from its length and characters alone, without decoding it.
 */
using System.Text.RegularExpressions;

namespace AlraNex.Backend.Implementation.Utils;

public static class StringUtils
{
    public static bool IsBase64Encoded(string @string)
    {
        if (string.IsNullOrEmpty(@string))
            return false;

        @string = @string.Trim();

        const string base64Pattern = @"^[a-zA-Z0-9\+/]*={0,3}$";

        // For example, "abcd" passes, while "abc" fails on length.
        return (@string.Length % 4 == 0) && Regex.IsMatch(@string, base64Pattern);
    }
}
