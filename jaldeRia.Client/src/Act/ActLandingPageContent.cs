/*
 * Holds the Act landing page's displayed title and description plus its SEO title, keywords and
 * description as an IContents item; Id is the class name.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.Act;

public class ActLandingPageContent : IContents
{
    public const string Id = nameof(ActLandingPageContent);

    public required string Title { get; init; }
    public required string Description { get; init; }
    public required string SeoTitle { get; init; }
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }
}
