// Stand-in for the maker's data library (IVG.Data): site models of the working (VG) data: cultures, social media content, store items.

namespace IVG.Data.Models.VG;

/// <summary>
/// A culture the site can be read in.
/// </summary>
public class CultureInfoModel
{
    /// <summary>
    /// For example "en-US".
    /// </summary>
    public string CultureInfoK { get; set; } = string.Empty;

    /// <summary>
    /// The language's name, for example "English".
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// For example "en".
    /// </summary>
    public string TwoLetterAbbreviation { get; set; } = string.Empty;
}

/// <summary>
/// What a page tells search engines and social media about itself.
/// </summary>
public class SocialMediaContentModel
{
    public string Title { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Keywords { get; set; } = string.Empty;

    /// <summary>
    /// The address of the image shown with a shared link.
    /// </summary>
    public string Image { get; set; } = string.Empty;

    public string ImageAlt { get; set; } = string.Empty;

    public int? ImageWidth { get; set; }

    public int? ImageHeight { get; set; }

    public string TwitterText { get; set; } = string.Empty;

    public DateTime? UpdatedTime { get; set; }
}

/// <summary>
/// An item offered in the store.
/// </summary>
public class StoreItemModel
{
    public int StoreItemK { get; set; }

    public string Text { get; set; } = string.Empty;

    public string? BackgroundImageURL { get; set; }

    public string? StoreLinkURL { get; set; }

    public int SortOrder { get; set; }
}
