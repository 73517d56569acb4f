/*
 * Holds the about-us landing page text as one object of plain strings, with blank lines grouping
 * the banner, values, impact, leadership, founders, research and search-metadata text. It
 * implements IContents so it can be handled alongside other content types. It contains no logic;
 * whatever builds it must supply every string up front.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage;

public class AboutUsPageContents : IContents
{
    /// <summary>
    /// As a const, Id belongs to the type rather than to any instance, is fixed at compile time,
    /// and is not among the members an initializer must set.
    /// </summary>
    public const string Id = "AboutUsPageContents";

    /// <summary>
    /// Every property is required and init-only, so an object initializer must set all of them
    /// together, the compiler rejects one that omits any, and no value can change afterwards.
    /// </summary>
    public required string Title { get; init; }
    public required string BannerSubtext { get; init; }

    public required string ValuesHeading { get; init; }
    public required string ObjectiveTruthHeading { get; init; }
    public required string ObjectiveTruthContent { get; init; }
    public required string MarriageAndFamilyHeading { get; init; }
    public required string MarriageAndFamilyContent { get; init; }
    public required string SanctityOfLifeHeading { get; init; }
    public required string SanctityOfLifeContent { get; init; }
    public required string StewardshipHeading { get; init; }
    public required string StewardshipContent { get; init; }
    public required string ReligiousLibertyHeading { get; init; }
    public required string ReligiousLibertyContent { get; init; }
    public required string ReadMore { get; init; }

    public required string TurningTides { get; init; }
    public required string ImpactHeading { get; init; }
    /// <summary>
    /// These impact figures are strings rather than numbers, so any digits, separators or suffixes
    /// are part of the supplied text and no formatting happens in code.
    /// </summary>
    public required string RacesCovered { get; init; }
    public required string HoursResearch { get; init; }
    public required string VotersInformed { get; init; }
    public required string States { get; init; }
    public required string CoverageSubtext { get; init; }
    public required string ImpactBodyText { get; init; }
    public required string GoalsHeading { get; init; }

    public required string LeadershipHeading { get; init; }
    public required string LeadershipText { get; init; }
    public required string LeadershipPriravexAttribution { get; init; }
    public required string Leadership { get; init; }

    public required string WildmonTitle { get; init; }
    public required string WildmonBio { get; init; }

    public required string WuthnowTitle { get; init; }
    public required string WuthnowBio { get; init; }

    public required string Founders { get; init; }
    public required string FordTitle { get; init; }
    public required string FordBio { get; init; }

    public required string SneeringerTitle { get; init; }
    public required string SneeringerBio { get; init; }

    public required string ReadBio { get; init; }

    public required string ResearchHeading { get; init; }

    public required string Donations { get; init; }
    /// <summary>
    /// This property is separate from RacesCovered, so the research section can carry different
    /// text from the impact section.
    /// </summary>
    public required string RacesCoveredResearch { get; init; }
    public required string Candidates { get; init; }
    public required string Endorsements { get; init; }
    public required string Scorecards { get; init; }
    public required string Volunteers { get; init; }

    public required string SeoTitle { get; init; }
    /// <summary>
    /// Keywords arrive as a single string, so any separators between them are part of the text
    /// itself.
    /// </summary>
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }
}
