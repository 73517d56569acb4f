namespace jaldeRia.Shared.Services.Search.Models;

/// <summary>
/// Search categories a user can pick between.
/// </summary>
public enum SearchFacet
{
    Elections,
    Candidates,
    BallotMeasures,
    VoterInsights,
    FAQs,
}
