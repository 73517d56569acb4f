using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.SiteMap;

/// <summary>
/// Content record for the site map page.
/// </summary>
public class SiteMapContents : IContents
{
    /// <summary>
    /// Key under which this content is looked up; renaming the class changes it.
    /// </summary>
    public const string Id = nameof(SiteMapContents);

    public required string Title { get; set; }
    public required string Description { get; set; }
}
