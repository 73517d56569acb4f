// Stand-in for the maker's data library (IVG.Data): base of models whose texts are kept in several cultures.

namespace IVG.Data.Models.Base;

/// <summary>
/// A model whose own text fields hold the English (en-US) wording and whose other cultures'
/// wording is kept in <see cref="Translations"/>.
/// </summary>
public abstract class LocalizedModel
{
    /// <summary>
    /// Translated texts by culture (for example "es-US") and then by field name (for example
    /// "Meaning"). A field with no translation for a culture shows its own text.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> Translations { get; set; } = new();

    /// <summary>
    /// The text of <paramref name="field"/> in the given culture, or <paramref name="text"/> (the
    /// field's own value) when that culture has no text for it.
    /// </summary>
    protected string? Localize(string? cultureInfoK, string field, string? text)
    {
        return TranslationLookup.Find(Translations, cultureInfoK, field) ?? text;
    }

    /// <summary>
    /// The text of a field kept only in <see cref="Translations"/>: the given culture's text, else
    /// the English (en-US) text, else an empty string.
    /// </summary>
    protected string Localize(string? cultureInfoK, string field)
    {
        return TranslationLookup.Find(Translations, cultureInfoK, field)
            ?? TranslationLookup.Find(Translations, TranslationLookup.English, field)
            ?? string.Empty;
    }
}

/// <summary>
/// A lookup value (an office level, a category and so on) whose English name is
/// <see cref="Value"/> and whose name in another culture comes from <see cref="Text"/>.
/// </summary>
public abstract class LookupModel : LocalizedModel
{
    /// <summary>
    /// The English (en-US) name.
    /// </summary>
    public string Value { get; set; } = string.Empty;

    /// <summary>
    /// The name in the given culture, or the English name when that culture has none.
    /// </summary>
    public string Text(string? cultureInfoK) => Localize(cultureInfoK, nameof(Text), Value) ?? string.Empty;
}

/// <summary>
/// Finds a field's text for a culture in a translations table. Culture and field names are matched
/// without regard to case, so "es-us" and "es-US" are the same culture.
/// </summary>
internal static class TranslationLookup
{
    internal const string English = "en-US";

    internal static string? Find(Dictionary<string, Dictionary<string, string>>? translations, string? cultureInfoK, string field)
    {
        if (translations == null || string.IsNullOrWhiteSpace(cultureInfoK))
        {
            return null;
        }

        foreach (var (culture, texts) in translations)
        {
            if (!string.Equals(culture, cultureInfoK.Trim(), StringComparison.OrdinalIgnoreCase) || texts == null)
            {
                continue;
            }

            foreach (var (name, text) in texts)
            {
                if (string.Equals(name, field, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }
        }

        return null;
    }
}
