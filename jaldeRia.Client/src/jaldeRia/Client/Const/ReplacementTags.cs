using IVG.Data.Libs.Extensions;

namespace jaldeRia.Client.Const;

/// <summary>
/// Represent all available replacement tags for IP partner pages.
/// </summary>
public record ReplacementTags
{
    #region FIELDS

    /// <summary>
    /// [[partner_name]] tag.
    /// </summary>
    public const string PartnerName = "[[partner_name]]"; // Do not inline.

    /// <summary>
    /// [[statename]] tag.
    /// </summary>
    public const string StateName = "[[statename]]"; // Do not inline.

    /// <summary>
    /// [[election_day:MMM dd, yyyy]] tag.
    /// </summary>
    public const string ElectionDay = "[[election_day:MMM dd, yyyy]]"; // Do not inline.

    /// <summary>
    /// [[release_date:MMM dd, yyyy]] tag.
    /// </summary>
    public const string ReleaseDate = "[[release_date:MMM dd, yyyy]]"; // Do not inline.

    ///<summary>
    ///[[term]] tag.
    /// </summary>
    public const string Term = "[[term]]";

    /// <summary>
    /// [[email]] tag
    /// </summary>
    public const string Email = "[[email]]";

    /// <summary>
    /// [[pfl-link]] tag.
    /// </summary>
    public const string PflLink = "[[pfl-link]]";

    /// <summary>
    /// [[page-url]] tag.
    /// </summary>
    public const string PageUrl = "[[page-url]]";

    #endregion FIELDS

    #region METHODS

    /// <summary>
    /// Replace a date tag with the value formatted as the tag specifies.
    /// </summary>
    /// <param name="codedString"></param>
    /// <param name="value"></param>
    /// <param name="replacementTag"></param>
    /// <returns></returns>
    public static string ReplaceAndFormatDate(string? codedString, DateTime value, string replacementTag)
    {
        // A null codedString throws here, unlike Replace below, which returns "" for null or empty
        // input.
        if (!codedString.Contains(replacementTag)) return codedString;
        // Only the first ':' divides the tag name from the format. A tag with a second ':' has
        // more than two parts and is returned unchanged.
        string[] splits = replacementTag.Split(':');
        if (splits.Length != 2) return codedString;

        // Removes the closing brackets from the format part. For "[[election_day:MMM dd, yyyy]]"
        // the format is "MMM dd, yyyy", so 2024-11-05 becomes "Nov 05, 2024" in the current
        // culture.
        string formatted = string.Format("{0:" + splits[1].Replace("]", "") + "}", value);

        // Replaces every occurrence of the tag with the same formatted date.
        return codedString.Replace(replacementTag, formatted);
    }

    /// <summary>
    /// Replace a tag with the specified value.
    /// </summary>
    /// <param name="codedString"></param>
    /// <param name="value"></param>
    /// <param name="replacementTag"></param>
    /// <returns></returns>
    public static string Replace(string? codedString, string? value, string replacementTag)
    {
        // Null and empty input both return "", never null.
        if (codedString.IsNullOrEmpty())
            return "";
        if (!codedString.Contains(replacementTag))
            return codedString;
        // A null value removes the tag instead of writing the text "null".
        return codedString.Replace(replacementTag, value ?? "");
    }

    #endregion METHODS
}
