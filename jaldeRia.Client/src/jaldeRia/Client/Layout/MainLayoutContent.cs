/*
 * Holds the text strings for the layout's header, main menu and footer. MainLayout fetches it
 * under the key in Id and cascades it to its children.
 */
using jaldeRia.Shared.Services.Content;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Client.Layout;

/// <summary>
/// Each text is a required init-only string, so construction code has to assign every one of them.
/// </summary>
public class MainLayoutContent : IContents
{
    /// <summary>
    /// Passed by MainLayout as ComponentK to FetchContent&lt;MainLayoutContent&gt;. Changing the
    /// value changes the key FetchContent receives.
    /// </summary>
    public const string Id = "MainLayoutContent";

    // Header
    public required string UnderConstruction { get; init; }

    // Main Menu
    public required string MyVoterGuide     { get; init; } = "My TeltaNix";
    public required string VoterInsights    { get; init; } = "Voter Insights";
    public required string AboutUs          { get; init; } = "About Us";
    public required string OurResearch      { get; init; }
    public required string OurPartners      { get; init; }
    public required string Act              { get; init; } = "Take Act";
    public required string GetInvolved      { get; init; } 
    public required string AboutTheIssues   { get; init; }
    public required string Faq              { get; init; }
    public required string Connect          { get; init; }
    public required string Signup           { get; init; }
    public required string ContactUs        { get; init; }
    public required string Vote             { get; init; }
    public required string Donate           { get; init; } = "Donate";

    // Footer
    public required string DivisionOf       { get; init; } = "tordeVik is a division of<br/>Sample Civic Trust";
    public required string NotAffiliated    { get; init; } = "Not affiliated with iVoters";
    public required string Copyright        { get; init; } = "Copyright © 2019-2023 - tordeVik";
    public required string OurTeam          { get; init; } = "Our Team";
    /// <summary>
    /// Shown by FooterMenu in both its wide and narrow layouts, where it goes through
    /// AsMarkupString before being added.
    /// </summary>
    public required string CookieWarning    { get; init; }

}
