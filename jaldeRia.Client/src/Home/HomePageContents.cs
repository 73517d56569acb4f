/*
 * Init-only text content for the home page, received by the hero as a cascading parameter. Every
 * property is required, so an instance cannot be built with any field missing. Id is a constant
 * shared by all instances rather than per-instance data.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.Home;

public class HomePageContents : IContents
{

    public const string Id = "HomePageContents";
    /*
     * Dynamically Populated Text
     */
    public required string Title { get; init; }
    public required string Description { get; init; }
    public required string ScrollDown { get; init; }

    public required string VoterInsightsHeader { get; init; }
    public required string IssuesHeader { get; init; }

    public required string ActHeader { get; init; }
    public required string ActQuotation { get; init; }
    public required string ActQuotationAuthor { get; init; }
    public required string LearnMoreText { get; init; }

    /*
    * SEO Text
    */
    public required string SeoTitle { get; init; }
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }
}
