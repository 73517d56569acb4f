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

    // The names the search page uses for the same categories.
    Candidate = Candidates,
    Measure = BallotMeasures,
    Election = Elections,
    VoterInsight = VoterInsights,
}
