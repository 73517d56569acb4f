/*
 * Holds the text for a become-panelist page as required init-only strings, grouped into main copy,
 * plan labels, an act banner and SEO fields, so any object initializer that builds one must set
 * every property.
 */
namespace jaldeRia.Client.Components.Act.BecomePanelist;

using jaldeRia.Shared.Services.Content;

public class BecomePanelistPageContent : IContents
{
    #region Contents

    /// <summary>
    /// Evaluates to "BecomePanelistPageContent" through nameof, so renaming the class also changes
    /// this key.
    /// </summary>
    public const string Id = nameof(BecomePanelistPageContent);

    #region Main

    public required string Title { get; init;}
    
    public required string Heading { get; init; }
    public required string MainContents { get; init; }

    public required string ApplyButton { get; init; }
    
    #endregion
    
    #region Plans

    public required string PlansHeading { get; init; }

    public required string CandidatesLabel { get; init; }
    public required string RacesCoveredLabel { get; init; }
    public required string PanelistsNeededLabel { get; init; }
    
    #endregion
    
    #region ActBanner

    public required string ActBannerHeading { get; init; }
    public required string ActBannerBlurb { get; init; }

    #endregion

    
    #region SEO

    public required string SeoTitle { get; init; }
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }

    #endregion
    
    #endregion
}
