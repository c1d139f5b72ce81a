/*
 * Encrypts and decrypts credential strings with one AES instance shared by all calls, carrying the
 * result as Base64 text. Key and IV are fixed in the static constructor, so the same input always
 * encrypts to the same output and Decrypt can reverse values written in any earlier run. Encrypt
 * reports failure as an empty string, Decrypt as null.
 */
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Utils;

public static class CredentialObfuscation
{
    private static readonly AesCryptoServiceProvider s_aes;

    static CredentialObfuscation()
    {
        s_aes = new AesCryptoServiceProvider();
        s_aes.Key = [ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 ];
        s_aes.IV = [ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 ];
    }

    public static string? Encrypt(string? plainText, ILogger logger)
    {
        try
        {
            using var encryptor = s_aes.CreateEncryptor(s_aes.Key, s_aes.IV);
            using var ms        = new MemoryStream();
            using var cs        = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            // Disposing the writer also disposes the CryptoStream, which writes the final padded
            // block, so ms is read only after this block ends. MemoryStream.ToArray still works
            // after the stream is closed.
            using (var sw = new StreamWriter(cs))
            {
                sw.Write(plainText);
            }

            var encrypted = ms.ToArray();
            return Convert.ToBase64String(encrypted);
        }
        catch
        {
            logger.LogError("Something went wrong while obfuscating a token. Make sure you're allowed to use AesCryptoServiceProvider");
            return "";
        }
    }

    public static string? Decrypt(string? cipherText, ILogger logger)
    {
        // Blank input returns null without decrypting; bad Base64 or bad padding throws, is logged
        // at information level, and also returns null.
        if (!string.IsNullOrWhiteSpace(cipherText))
        {
            try
            {
                using var decryptor = s_aes.CreateDecryptor(s_aes.Key, s_aes.IV);
                using var ms = new MemoryStream(Convert.FromBase64String(cipherText));
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                logger.LogInformation(exception: ex, "Something went wrong while de-obfuscating a token. This may hint to a problem if you're unable to use the application.");
            }
        }

        return null;
    }
}
