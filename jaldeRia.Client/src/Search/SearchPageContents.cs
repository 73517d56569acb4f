/*
 * Holds the display text for a search page: title, blurb and prompt, labels for the category
 * buttons and filter selectors, templates for each result kind, and messages for empty or
 * not-yet-run searches.
 */
namespace jaldeRia.Client.Components.Search;

public class SearchPageContents
{
    /// <summary>
    /// The value is the class name itself, so renaming the class changes this constant.
    /// </summary>
    public const string Id = nameof(SearchPageContents);
    
    public required string PageTitle { get; set; }
    public required string PageBlurb { get; set; }
    public required string SearchPrompt { get; set; }
    public required string AllButtonText { get; set; }
    public required string CandidatesButtonText { get; set; }
    public required string BallotMeasuresButtonText { get; set; }
    public required string ElectionButtonText { get; set; }
    public required string VoterInsightsButtonText { get; set; }
    public required string FaqButtonText { get; set; }
    public required string SelectStateText { get; set; }
    public required string SelectOfficeText { get; set; }
    public required string SelectElectionYearText { get; set; }
    public required string VoterInsightTemplate { get; set; }
    public required string CandidateTemplate { get; set; }
    public required string ElectionTemplate { get; set; }
    public required string DisplayNameTemplate { get; set; }
    public required string RaceTemplate { get; set; }
    public required string FaqTemplate { get; set; }
    public required string ScoringOrganizationTemplate { get; set; }
    public required string EndorsementTemplate { get; set; }
    /// <summary>
    /// From here on the properties are init-only, so they are fixed once the object is built,
    /// unlike the settable ones above.
    /// </summary>
    public required string CoverageLabel { get; init; }
    public required string OfficeLabel { get; init; }
    /// <summary>
    /// Because these properties are required, every object initializer must set them, and the value
    /// it sets replaces the initial text shown here.
    /// </summary>
    public required string SelectQuestionnaireStatusText { get; init; } = "Survey Status";
    public required string SelectGradeText { get; init; } = "Grade";
    public required string SelectEndorsementText { get; init; } = "Endorsement";
    public required string QuestionnaireStatusNoStatus { get; init; } = "Any Status";
    public required string QuestionnaireStatusHasAnswers { get; init; } = "Has Answers";
    public required string QuestionnaireStatusNoAnswers { get; init; } = "No Answers";
    public required string NoSearchYetText { get; init; } = "";
    public required string EmptyResults { get; init; } = "Nothing found. Please adjust your search.";
    public required string FiltersLabel { get; init; } = "Narrow Your Search With These Filters:";
}
