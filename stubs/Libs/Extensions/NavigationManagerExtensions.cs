// Stand-in for the maker's service library (IVG.Libs.Extensions): extension methods for Blazor's
// NavigationManager.

using System.ComponentModel;
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace IVG.Libs.Extensions;

public static class NavigationManagerExtensions
{
    /// <summary>
    /// Reads a value from the current address's query string (the first one when the name repeats;
    /// names match in any case) and converts it to <typeparamref name="T"/>. False, with value
    /// default, when the name is missing or the text does not convert.
    /// </summary>
    public static bool TryGetQueryString<T>(this NavigationManager navigationManager, string key, out T value)
    {
        value = default!;

        var query = navigationManager.ToAbsoluteUri(navigationManager.Uri).Query;
        if (string.IsNullOrEmpty(query))
        {
            return false;
        }

        string? text = null;
        foreach (var pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = pair.Split('=', 2);
            if (string.Equals(Uri.UnescapeDataString(parts[0].Replace('+', ' ')), key, StringComparison.OrdinalIgnoreCase))
            {
                text = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : "";
                break;
            }
        }

        if (text == null)
        {
            return false;
        }

        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        try
        {
            if (type == typeof(string))
            {
                value = (T)(object)text;
                return true;
            }

            var converter = TypeDescriptor.GetConverter(type);
            if (!converter.CanConvertFrom(typeof(string)))
            {
                return false;
            }

            var converted = converter.ConvertFromString(null, CultureInfo.InvariantCulture, text);
            if (converted == null)
            {
                return false;
            }

            value = (T)converted;
            return true;
        }
        catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex is ArgumentException || ex is InvalidCastException)
        {
            value = default!;
            return false;
        }
    }
}
