// Stand-in for the maker's data library (IVG.Data): a translated text of a working (VG) model.

namespace IVG.Data.Models.VG;

/// <summary>
/// One text in one culture, as stored for a translated field.
/// </summary>
public class TranslationDataModel
{
    public string Value { get; set; } = string.Empty;
}

/// <summary>
/// Picks a model's language row for a culture.
/// </summary>
internal static class LanguageRows
{
    internal const string English = "en-US";
    internal const string Spanish = "es-US";

    /// <summary>
    /// The row of the given culture (compared without regard to case), else the English row, else
    /// null.
    /// </summary>
    internal static T? For<T>(IEnumerable<T>? rows, string? cultureInfoK, Func<T, string?> culture) where T : class
    {
        if (rows == null)
        {
            return null;
        }

        return rows.FirstOrDefault(x => string.Equals(culture(x), cultureInfoK?.Trim(), StringComparison.OrdinalIgnoreCase))
            ?? rows.FirstOrDefault(x => string.Equals(culture(x), English, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// The row of exactly the given culture, or null.
    /// </summary>
    internal static T? Exactly<T>(IEnumerable<T>? rows, string cultureInfoK, Func<T, string?> culture) where T : class
    {
        return rows?.FirstOrDefault(x => string.Equals(culture(x), cultureInfoK, StringComparison.OrdinalIgnoreCase));
    }
}
