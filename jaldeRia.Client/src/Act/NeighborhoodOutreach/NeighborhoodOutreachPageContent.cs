/*
 * Carries the text for the neighborhood outreach page: headings, body text, labels for five
 * downloadable items (door hangers, flyers, post cards, business card, yard sign) and their
 * download label, a quotation with its author, a banner heading and SEO fields. Every property is
 * required and init-only, so an instance must be built with all of them set and cannot change
 * afterward.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.Act.NeighborhoodOutreach;

public class NeighborhoodOutreachPageContent : IContents
{
    public const string Id = "NeighborhoodOutreachPageContent";

    public required string Title { get; init; }
    public required string Heading { get; init; }
    public required string MainContents { get; init; }

    public required string DownloadsHeading { get; init; }

    public required string DoorHangers { get; init; }
    public required string Flyers { get; init; }
    public required string PostCards { get; init; } 
    public required string BusinessCard { get; init; }
    public required string YardSign { get; init; }

    public required string Download { get; init; }

    public required string Quotation { get; init; }
    public required string QuotationAuthor { get; init; }

    public required string ActBannerHeading { get; init; }

    public required string SeoTitle { get; init; }
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }
}
