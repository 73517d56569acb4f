/*
 * Holds the required text of the download resources section: a Title plus label strings for
 * brochures. The banner uses PartyPlatform, VotingBiblically and SchoolBoardEbookTitle for its
 * cards.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.DownloadResources;

public class DownloadResourcesContent : IContents
{
    public const string Id = "DownloadResourcesContent";

    public required string Title { get; init; }
    public required string PartyPlatform { get; init; }
    public required string SevenDuties { get; init; }
    public required string Brochure { get; init; }
    public required string SchoolBoardEbookTitle { get; init; }
    public required string VotingBiblically { get; init; }
}
