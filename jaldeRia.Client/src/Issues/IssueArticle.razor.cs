/*
 * Holds the page text for an issue article as required, init-only strings. These cover the section
 * subtitles, the two party platform titles, two short labels and the SEO title, keywords and
 * description.
 */
namespace jaldeRia.Client.Components.Issues;

public class IssueArticlePageContents
{
    /// <summary>
    /// Fixed key whose value equals the class name.
    /// </summary>
    public const string Id = "IssueArticlePageContents";
    public required string ChooseIssueSubtitle { get; init; }
    public required string WhereBibleStandsSubtitle { get; init; }
    public required string WherePartiesStandSubtitle { get; init; }
    public required string WhereRepresentativesStandSubtitle { get; init; }
    public required string DemocraticPartyPlatformTitle { get; init; }
    public required string RepublicanPartyPlatformTitle { get; init; }
    public required string Understanding { get; init; }
    public required string FindOut { get; init; }
    public required string SeoTitle { get; init; }
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }
}
