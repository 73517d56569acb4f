// Stand-in for the maker's service library (IVG.Libs): text formatting helpers.

using System.Globalization;

namespace IVG.Libs;

public static class FormatUtil
{
    /// <summary>
    /// The date in the long form of the given culture without the weekday, e.g. "November 5, 2024"
    /// for en-US and "5 de noviembre de 2024" for es-US. An unknown culture falls back to en-US.
    /// </summary>
    public static string CultureFormatDate(DateTime date, string? cultureInfoK)
    {
        CultureInfo culture;
        try
        {
            culture = CultureInfo.GetCultureInfo(string.IsNullOrWhiteSpace(cultureInfoK) ? "en-US" : cultureInfoK);
        }
        catch (CultureNotFoundException)
        {
            culture = CultureInfo.GetCultureInfo("en-US");
        }

        var pattern = culture.TwoLetterISOLanguageName == "en" ? "MMMM d, yyyy" : culture.DateTimeFormat.LongDatePattern;
        // The culture's long pattern may start with the weekday ("dddd, ..."); that part is left out.
        pattern = pattern.Replace("dddd, ", "").Replace("dddd ", "").Replace("dddd", "").Trim();
        return date.ToString(pattern, culture);
    }

    /// <summary>
    /// Shortens the text to at most <paramref name="maxLength"/> characters without cutting a
    /// word: it ends at the last space that fits and gets "..." appended. Shorter text is returned
    /// as it is.
    /// </summary>
    public static string AbbreviateStringSpaceSafe(string? text, int maxLength)
    {
        if (string.IsNullOrEmpty(text) || text.Length <= maxLength)
        {
            return text ?? "";
        }

        var cut = text.Substring(0, maxLength);
        var lastSpace = cut.LastIndexOf(' ');
        if (lastSpace > 0)
        {
            cut = cut.Substring(0, lastSpace);
        }

        return cut.TrimEnd(' ', ',', '.', ';', ':') + "...";
    }
}
