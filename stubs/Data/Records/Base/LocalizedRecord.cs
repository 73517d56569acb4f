// Stand-in for the maker's data library (IVG.Data): base of published records whose texts are kept in several cultures.

using IVG.Data.Models.Base;

namespace IVG.Data.Records.Base;

/// <summary>
/// A published record whose own text fields hold the English (en-US) wording and whose other
/// cultures' wording is kept in <see cref="Translations"/>.
/// </summary>
public abstract class LocalizedRecord
{
    /// <summary>
    /// Translated texts by culture (for example "es-US") and then by field name (for example
    /// "ElecAlert"). A field with no translation for a culture shows its own text.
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
}
