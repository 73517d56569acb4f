/*
 * Holds the default text shown in the interested-in banner; FindPartnerCard receives it as a
 * cascading parameter.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.iVG_Icons;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using MudBlazor;
namespace jaldeRia.Client.Components._Shared.InterestedInBanner;

public class InterestedInBannerContent
{
    /// <summary>
    /// nameof yields the constant "InterestedInBannerContent", so this key follows the class name
    /// if it is renamed.
    /// </summary>
    public const string Id = nameof(InterestedInBannerContent);
    /// <summary>
    /// Every text has a settable default, so a caller can override a single entry and keep the
    /// rest.
    /// </summary>
    public string TitleInterestedIn { get; set; } = "You might be interested in...";
    public string TitleNextSteps { get; set; } = "Take the Next Step";
    /// <summary>
    /// The class never replaces the [[statename]] token; this title and StatePartnerTitle hold it
    /// as literal text.
    /// </summary>
    public string StateVoterGuideTitle { get; set; } = "See Other [[statename]] Voter Guides";
    public string StateVoterGuideMessage { get; set; } = "Learn how we rated the candidates you may have seen on your ballot in other elections";
    public string FindPartnerTitle { get; set; } = "Find an tordeVik Partner";
    public string StatePartnerTitle { get; set; } = "[[statename]] Partners";
    public string PartnerMessage { get; set; } = "Our work would not be possible without our powerful coalition of partner organizations";
    public string PreelectionTitle { get; set; } = "Pre-Election Checklist";
    public string PreelectionMessage { get; set; } = "Review this handy guide to make sure you're fully prepared to vote on Election Day";
}
