// Stand-in for the maker's data library (IVG.Data.Libs.Extensions): extension methods on strings.

using System.Globalization;

namespace IVG.Data.Libs.Extensions;

public static class StringExtensions
{
    /// <summary>True when the string is null or "".</summary>
    public static bool IsNullOrEmpty(this string? value) => string.IsNullOrEmpty(value);

    /// <summary>True when the string is null, "" or only white space.</summary>
    public static bool IsNullOrWhiteSpace(this string? value) => string.IsNullOrWhiteSpace(value);

    /// <summary>
    /// The first <paramref name="length"/> characters of the string (all of it when shorter); with
    /// <paramref name="nullAsEmpty"/> a null string gives "", otherwise null stays null.
    /// </summary>
    public static string? Left(this string? value, int length, bool nullAsEmpty = false)
    {
        if (value == null)
        {
            return nullAsEmpty ? "" : null;
        }

        return value.Length <= length ? value : value.Substring(0, Math.Max(0, length));
    }

    /// <summary>The number the string holds (invariant culture, e.g. "43.0731"); 0 when it holds
    /// none.</summary>
    public static decimal ToDecimal(this string? value)
    {
        return decimal.TryParse((value ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : 0m;
    }

    /// <summary>The whole number the string holds; null when it holds none (e.g. "" or "abc").</summary>
    public static int? SafeToInt(this string? value)
    {
        return int.TryParse((value ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : null;
    }

    /// <summary>The string without leading and trailing white space; "" for null.</summary>
    public static string SafeTrim(this string? value) => (value ?? "").Trim();

    /// <summary>The text with its HTML tags taken out and trimmed; null gives an empty string.</summary>
    public static string RemoveHtmlTags(this string? value) =>
        System.Text.RegularExpressions.Regex.Replace(value ?? "", "<[^>]*>", "").Trim();

    /// <summary>
    /// A hash of the string that is the same in every run and on every machine (unlike
    /// string.GetHashCode, which is randomized per process), so it can be checked later.
    /// </summary>
    public static int GetDeterministicHashCode(this string value)
    {
        unchecked
        {
            int hash1 = (5381 << 16) + 5381;
            int hash2 = hash1;

            for (int i = 0; i < value.Length; i += 2)
            {
                hash1 = ((hash1 << 5) + hash1) ^ value[i];
                if (i == value.Length - 1)
                {
                    break;
                }
                hash2 = ((hash2 << 5) + hash2) ^ value[i + 1];
            }

            return hash1 + (hash2 * 1566083941);
        }
    }
}
