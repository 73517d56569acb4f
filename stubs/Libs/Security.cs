// Stand-in for the maker's service library (IVG.Libs): the encrypted form of record keys that
// goes into links sent to people (e.g. a subscriber's key in an email), so keys cannot be guessed.

using System.Security.Cryptography;
using System.Text;

namespace IVG.Libs;

public static class Security
{
    // The key is derived from a fixed phrase of this program: links made by one start of the
    // program stay readable by the next.
    private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("IVG.Libs.Security/record-key"));

    /// <summary>
    /// The encrypted, URL-safe form of a key: AES of the key's text with a random IV, in base64url
    /// (IV first).
    /// </summary>
    public static string GetEncryptedFromInt(int value)
    {
        using var aes = Aes.Create();
        aes.Key = Key;
        aes.GenerateIV();
        var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value.ToString()), aes.IV);
        var all = new byte[aes.IV.Length + cipher.Length];
        aes.IV.CopyTo(all, 0);
        cipher.CopyTo(all, aes.IV.Length);
        return Convert.ToBase64String(all).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }

    /// <summary>
    /// The key that <see cref="GetEncryptedFromInt"/> encrypted; 0 (which is no record's key) when
    /// the text is empty or was not made that way.
    /// </summary>
    public static int GetIntFromEncrypted(string? encrypted)
    {
        if (string.IsNullOrWhiteSpace(encrypted))
        {
            return 0;
        }

        try
        {
            var base64 = encrypted.Trim().Replace('-', '+').Replace('_', '/');
            base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
            var all = Convert.FromBase64String(base64);
            if (all.Length <= 16)
            {
                return 0;
            }

            using var aes = Aes.Create();
            aes.Key = Key;
            var plain = aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16));
            return int.TryParse(Encoding.UTF8.GetString(plain), out var value) ? value : 0;
        }
        catch (FormatException)
        {
            return 0;
        }
        catch (CryptographicException)
        {
            return 0;
        }
    }
}
