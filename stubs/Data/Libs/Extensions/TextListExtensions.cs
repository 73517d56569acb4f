// Stand-in for the maker's data library (IVG.Data.Libs.Extensions): turning the multi-entry text
// fields of candidate data (one entry a line, an entry's fields separated by "|") into display
// lines.

namespace IVG.Data.Libs.Extensions;

public static class TextListExtensions
{
    /// <summary>The field separator used when none is given.</summary>
    public const string DefaultPartSeparator = "|";

    /// <summary>
    /// Splits the text into entries at <paramref name="entrySeparator"/> (blank entries are left
    /// out; at most <paramref name="maxEntries"/> of them, all when negative) and each entry into at
    /// most <paramref name="parts"/> fields at <paramref name="partSeparator"/> ("|" when null);
    /// an entry becomes its non-empty fields joined with ", ". E.g. "BS|Biology|State University"
    /// with 4 parts gives "BS, Biology, State University".
    /// </summary>
    public static IEnumerable<string> SplitIntoParts(this string? text, int parts, string? partSeparator, char entrySeparator, int maxEntries)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return Enumerable.Empty<string>();
        }

        var separator = string.IsNullOrEmpty(partSeparator) ? DefaultPartSeparator : partSeparator;
        var entries = text.Replace("\r", "")
                          .Split(entrySeparator)
                          .Select(entry => string.Join(", ",
                              entry.Split(separator, Math.Max(1, parts))
                                   .Select(part => part.Trim())
                                   .Where(part => part.Length > 0)))
                          .Where(entry => entry.Length > 0);

        return maxEntries >= 0 ? entries.Take(maxEntries).ToList() : entries.ToList();
    }

    /// <summary>
    /// The lines as they are (trimmed, blank ones left out); when none is left, one line saying
    /// why: <paramref name="notAvailableText"/> when the data comes from research
    /// (<paramref name="fromResearch"/>), which found nothing, else
    /// <paramref name="notProvidedText"/>, as the candidate gave nothing.
    /// </summary>
    public static IEnumerable<string> NotProvided(this IEnumerable<string>? lines, bool fromResearch, string? notAvailableText, string? notProvidedText)
    {
        var list = (lines ?? Enumerable.Empty<string>())
                   .Select(line => (line ?? "").Trim())
                   .Where(line => line.Length > 0)
                   .ToList();

        if (list.Count == 0)
        {
            list.Add((fromResearch ? notAvailableText : notProvidedText) ?? "");
        }

        return list;
    }
}
