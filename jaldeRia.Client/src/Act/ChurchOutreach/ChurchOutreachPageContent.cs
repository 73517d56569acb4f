/*
 * Carries the text a church outreach page shows, as required init-only strings: hero and heading
 * copy, a caption for each downloadable item plus a shared download label, a quotation for the act
 * banner, and SEO fields.
 */
namespace jaldeRia.Client.Components.Act.ChurchOutreach;

using jaldeRia.Shared.Services.Content;

public class ChurchOutreachPageContent : IContents
{
    #region Contents

    /// <summary>
    /// Evaluates to "ChurchOutreachPageContent", the same literal ChurchOutreachPage passes as
    /// ComponentK, so the two must change together.
    /// </summary>
    public const string Id = nameof(ChurchOutreachPageContent);

    #region Main

    public required string Title { get; init;}
    public required string BannerSubtext { get; init;}
    public required string Heading { get; init; }
    public required string MainContents { get; init; }

    #endregion
    
    #region Downloads

    public required string DownloadsHeading { get; init; }
    public required string ChurchSlides { get; init; }
    public required string ChurchBulletinInsert { get; init; }

    public required string RightOfTheChurch { get; init; }
    public required string LetterFromAttorney { get; init; }
    public required string PrayerGuide { get; init; }
    public required string SevenDuties { get; init; }
    /// <summary>
    /// Passed once as DownloadText for the whole downloads banner, unlike the per-item captions
    /// above it.
    /// </summary>
    public required string Download { get; init; }

    #endregion

    #region ActSection

    public required string Quotation { get; init; }
    public required string QuotationAuthor { get; init; }

    #endregion

    #region ActBanner

    public required string ActBannerHeading { get; init; }

    #endregion

    #region SEO

    public required string SeoTitle { get; init; }
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }

    #endregion

    #endregion
}
