/*
 * Holds the localized texts for the article page, which ArticlePage reads through FetchContent
 * under the key "ArticlePageContents", matching Id. Every text property is required, so an object
 * initializer must set each one.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.VoterInsights.ArticlePage;

public class ArticlePageContents : IContents
{
    public required string RelatedInsightsHeading { get; init; }
    public const string Id      = "ArticlePageContents";

    public required string ReadMoreLink           { get; set; }
    public required string DonationBannerLead        { get; set; }
    public required string DonationBannerCallToAction { get; set; }
    public required string DonationBannerButton { get; set; }
    public required string SeeAllInsights         { get; set; }
    public required string SeoTitle               { get; init; }
    public required string SeoKeywords            { get; init; }
    public required string SeoDescription         { get; init; }
}
