/*
 * Renders a horizontal card for one race candidate: a lazily loaded photo, a column with name,
 * party, state and a profile-link line, and a column with a winner-status chip and a partner
 * endorsement icon. The candidate arrives as a parameter, while election, race and page text
 * arrive as cascading values from an ancestor. All of them are read while rendering, so they must
 * be set before the first render. BuildRenderTree opens the outer stack and hands its content to
 * BuildCardContent, which passes the two inner columns to BuildCandidateDetails and
 * BuildCandidateStatus as child fragments.
 */
using IVG.Data.Records.VGFinal;

using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.CandidateProfile;

using IVG.Data.Libs.Extensions;

using jaldeRia.Shared.Utilities;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate;

public class CandidateProfileLandscapeCard : IVG_ComponentBase
{
    [Parameter] public VgFinalRaceCandidateRecord Candidate { get; set; }

    /// <summary>
    /// Cascading parameters are matched by type to values supplied by an ancestor; these three are
    /// dereferenced directly by the detail builders, so the ancestor must provide them.
    /// </summary>
    [CascadingParameter] VgFinalElectionRecord _election { get; set; }
    [CascadingParameter] VgFinalRaceRecord _race { get; set; }
    [CascadingParameter] VoterGuidePageContent _pageContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Row", true);
        builder.AddComponentParameter(2, "Class", "bg-color-white pa-4");
        builder.AddComponentParameter(3, "Spacing", 3);
        builder.AddComponentParameter(4, "Style", "height: 100%;");
        // The method group is cast to RenderFragment, so BuildCardContent runs when MudStack
        // renders its child content, not at this point.
        builder.AddAttribute(5, "ChildContent", (RenderFragment)BuildCardContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Sequence numbers run 6 to 16 here and then resume at 37 because 17 to 36 are used inside
    /// BuildCandidateDetails; keeping them constant and increasing in source order lets Blazor's
    /// diff match frames between renders.
    /// </summary>
    private void BuildCardContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudImage>(6);
        builder.AddComponentParameter(7, "Class", "rounded-lg");
        builder.AddComponentParameter(8, "Src", Candidate.PhotoUrl);
        builder.AddComponentParameter(9, "Width", (int?)142);
        builder.AddComponentParameter(10, "Height", (int?)142);
        // UserAttributes adds loading="lazy" to the rendered element, so the browser can defer
        // fetching the photo until it nears the viewport.
        builder.AddComponentParameter(11, "UserAttributes", new Dictionary<string, object> { ["loading"] = "lazy" });
        builder.CloseComponent();
        builder.AddMarkupContent(12, "\r\n    ");

        builder.OpenComponent<MudStack>(13);
        builder.AddComponentParameter(14, "Spacing", 0);
        builder.AddComponentParameter(15, "Style", "width: 100%;");
        builder.AddAttribute(16, "ChildContent", (RenderFragment)BuildCandidateDetails);
        builder.CloseComponent();
        builder.AddMarkupContent(37, "\r\n    ");

        builder.OpenComponent<MudStack>(38);
        builder.AddAttribute(39, "ChildContent", (RenderFragment)BuildCandidateStatus);
        builder.CloseComponent();
    }

    private void BuildCandidateDetails(RenderTreeBuilder builder)
    {
        builder.OpenElement(17, "div");

        builder.OpenComponent<IVG_Text>(18);
        builder.AddAttribute(19, "ChildContent", (RenderFragment)(name =>
        {
            name.OpenElement(20, "strong");
            name.AddAttribute(21, "class", "color-primary-900");
            name.AddContent(22, Candidate.FullName);
            name.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(23, "\r\n            ");

        builder.OpenComponent<IVG_Text>(24);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(party =>
        {
            // Party text and the result of CandidateHelper.GetCandidateState are joined with a
            // single space, so party P and state S render as "P S".
            party.AddContent(26, Candidate.PoliticalParty.Text);
            party.AddContent(27, " ");
            party.AddContent(28, CandidateHelper.GetCandidateState(_race, _election));
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.AddMarkupContent(29, "\r\n        ");

        builder.OpenComponent<MudSpacer>(30);
        builder.CloseComponent();
        builder.AddMarkupContent(31, "\r\n        ");

        builder.OpenComponent<MudText>(32);
        builder.AddComponentParameter(33, "Typo", Typo.h6);
        builder.AddComponentParameter(34, "Style", "text-decoration: underline;");
        builder.AddAttribute(35, "ChildContent", (RenderFragment)(link =>
        {
            // The link wording comes from the cascaded page content, not from the candidate
            // record.
            link.AddContent(36, _pageContent.ViewCandidateProfileLink.AsMarkupString());
        }));
        builder.CloseComponent();
    }

    private void BuildCandidateStatus(RenderTreeBuilder builder)
    {
        // A null status code skips the chip; a code of only spaces shows no chip.
        if (!string.IsNullOrEmpty(Candidate.WinnerStatus.WinnerStatusCode?.Trim()))
        {
            builder.OpenComponent<MudChip<string>>(40);
            builder.AddComponentParameter(41, "Style", GetWinnerStatusChipStyle());
            builder.AddAttribute(42, "ChildContent", (RenderFragment)(chip =>
            {
                // The status label is resolved for the culture value held in AppState.MrCulture,
                // which this class does not declare.
                chip.AddContent(43, Candidate.WinnerStatus.Text(AppState.MrCulture).AsMarkupString());
            }));
            builder.CloseComponent();
        }

        // The endorsement icon is rendered whether or not a status chip was shown, using the
        // voter's partner key from AppState and the candidate cast to ICandidateBasic.
        builder.OpenComponent<PartnerEndorsementIcon>(44);
        builder.AddComponentParameter(45, "PartnerK", AppState.Voter.mrPartnerK);
        builder.AddComponentParameter(46, "Candidate", (ICandidateBasic)Candidate);
        builder.CloseComponent();
    }

    private string GetWinnerStatusChipStyle()
    {
        // Builds an inline style from the status color. For example, Color "#1b5e20" gives
        // "background-color:#1b5e20;color:#eeeeee". The color string is inserted as is, so it must
        // already be a valid CSS color.
        return "background-color:" + Candidate.WinnerStatus.Color + ";color:#eeeeee";
    }


}
