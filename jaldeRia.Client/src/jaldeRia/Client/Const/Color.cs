namespace jaldeRia.Client.Const;

/// <summary>
/// Represents all available IVG colors.
/// </summary>
public record Color
{
    #region FIELDS

    /// <summary>
    /// Primary.
    /// </summary>
    public const string Primary = "#1f3d68";

    /// <summary>
    /// Primary 800.
    /// </summary>
    public const string Primary800 = "#19355E";

    /// <summary>
    /// Secondary.
    /// </summary>
    public const string Secondary = "#F0F4F7";

    /// <summary>
    /// Red.
    /// </summary>
    public const string Danger = "#d20000";

    /// <summary>
    /// Yellow.
    /// </summary>
    public const string Warning = "#fab54b";

    /// <summary>
    /// Green.
    /// </summary>
    public const string Success = "#36AFA9";

    /// <summary>
    /// White.
    /// </summary>
    public const string White = "#ffffff";

    /// <summary>
    /// Black.
    /// </summary>
    public const string Black = "#000000";

    /// <summary>
    /// Grey.
    /// </summary>
    public const string Grey = "#eeeeee";

    /// <summary>
    /// Text Primary.
    /// </summary>
    public const string TextPrimary = "#294E7B"; // For all text.

    /// <summary>
    /// Background Grey.
    /// </summary>
    public const string BackgroundGrey = "#f0f0f4"; // For page backgrounds.

    #endregion FIELDS
}
