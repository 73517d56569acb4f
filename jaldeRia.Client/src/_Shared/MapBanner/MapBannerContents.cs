/*
 * Declares the text items for the map banner: a title, a drop-down prompt and three coverage
 * labels, each of which must be set when an instance is created.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.MapBanner;

public class MapBannerContents : IContents
{
    public const string Id = "MapBannerContents";

    public required string Title { get; init; }
    public required string DropDownPrompt { get; init; }
    public required string FederalCoverage { get; init; }
    public required string StatewideCoverage { get; init; }
    public required string StateLegislativeCoverage { get; init; }
}
