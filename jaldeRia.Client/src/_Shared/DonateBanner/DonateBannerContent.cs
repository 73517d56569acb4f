/*
 * Data record for a donate banner's title, description and button text, each required at
 * initialization, with a constant Id string.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.DonateBanner;

public class DonateBannerContent : IContents
{
    public const string Id = "DonateBannerContent";

    public required string Title { get; init; }
    public required string Description { get; init; }
    public required string ButtonText { get; init; }
}
