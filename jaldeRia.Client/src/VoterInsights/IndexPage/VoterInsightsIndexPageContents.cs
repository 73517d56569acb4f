/*
 * Holds the required, init-only text for the voter insights index page as an IContents set, with
 * an Id constant equal to its class name.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.VoterInsights.IndexPage;

public class VoterInsightsIndexPageContents : IContents
{
    public const string Id = nameof(VoterInsightsIndexPageContents);
    
    public required string Heading { get; init; }
    public required string LeadText { get; init; }
    public required string ReadMoreLink { get; init; }
    public required string SearchText { get; init; }
}
