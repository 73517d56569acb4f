/*
 * Builds the election page banner for a voter guide entirely in code through a hand-written
 * BuildRenderTree rather than Razor markup. The election record, guide and page text arrive as
 * cascading parameters. BuildRenderTree emits timed popups and a stack whose content is
 * RenderBannerContent, which adds the heading, an optional alert and a paper that cascades the
 * ordered office levels into RenderElectionContent. That method lays out the print button, the
 * presidential panel, the panels for levels above 5, the blurbs and the notes. Each level panel
 * comes from OfficeLevelPanel and OfficeLevelTitle, and the print and back-to-top handlers are
 * wired in as event callbacks.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.ShareVoterGuide;
using jaldeRia.Client.Components._Shared.TimedPopup;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.VoterGuide;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Election;

public class ElectionBanner : IVG_ComponentBase
{
    /// <summary>
    /// Used only by OnPrintClick to warn when local storage is unavailable.
    /// </summary>
    [Inject] private ISnackbar Snackbar { get; set; }

    [CascadingParameter] public required VoterGuideModel _voterGuide { get; set; }
    [CascadingParameter] public required VoterGuidePageContent _voterGuidePageContent { get; set; }
    /// <summary>
    /// Although marked required, the initializer gives a fresh record until the cascade supplies
    /// one, so member access on _election does not fail before then.
    /// </summary>
    [CascadingParameter] public required VgFinalElectionRecord _election { get; set; } = new();

    private List<byte> _electionOfficeLevelKs = new();
    /// <summary>
    /// Re-sorts ascending by OfficeLevelK on every enumeration, because it is a deferred LINQ query
    /// rather than a stored list, so every reader sees the current contents of
    /// _election.OfficeLevels.
    /// </summary>
    public IEnumerable<PoliticalOfficeLevelModel> OfficeLevels => _election.OfficeLevels.OrderBy(x => x.OfficeLevelK);


    /// <summary>
    /// CSS classes applied to every office level expansion panel built by OfficeLevelPanel.
    /// </summary>
    private string expansionPanelClasses = "mud-background-gray color-primary-800 gap-2 mud-typography-h4";
    /// <summary>
    /// Starts at -1, so the first OnParametersSetAsync stores the election key unless that key is
    /// itself -1.
    /// </summary>
    private int key = -1;
    private bool hasDisplayedFirstItem = false;

    /// <summary>
    /// Sequence numbers are literal and fixed per call site so Blazor's diff can match frames
    /// between renders; each nested RenderFragment gets its own builder, which is why inner lambdas
    /// restart at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TriggeredPopups>(0);
        // The popups receive two wait values, 5 for the voter guide and 30 for signup; their units
        // are decided inside TriggeredPopups.
        builder.AddComponentParameter(1, "VoterGuideWaitTime", 5);
        builder.AddComponentParameter(2, "SignupWaitTime", 30);
        builder.CloseComponent();

        builder.OpenComponent<MudStack>(3);
        builder.AddComponentParameter(4, "Justify", Justify.Center);
        builder.AddComponentParameter(5, "Class", "pt-6 pb-8 mud-background-gray");
        // Passing a method group as ChildContent defers the banner content until MudStack renders
        // its children.
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)RenderBannerContent);
        builder.CloseComponent();
    }

    private void RenderBannerContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageHeadingBanner>(0);
        builder.AddComponentParameter(1, "Title", DisplayRules.GetElectionTitle(_election));
        builder.AddComponentParameter(2, "TitleTypography", Typo.h2);
        builder.AddComponentParameter(3, "Description", GetElectionSubtitle());
        builder.AddComponentParameter(4, "DescriptionTypography", Typo.h5);
        builder.CloseComponent();

        // A null election, a null alert and an empty alert all skip the alert container, because
        // the null cases coalesce to "".
        if (!(_election?.ElecAlert ?? "").IsNullOrEmpty())
        {
            builder.OpenComponent<MudContainer>(5);
            builder.AddComponentParameter(6, "MaxWidth", MaxWidth.ExtraExtraLarge);
            builder.AddComponentParameter(7, "Class", "px-0 px-md-10 pb-4");
            builder.AddComponentParameter(8, "ChildContent", (RenderFragment)(alert =>
            {
                alert.OpenComponent<AlertBanner>(0);
                alert.AddComponentParameter(1, "Text", _election.ElecAlert);
                alert.AddComponentParameter(2, "BackgroundColor", "#ffffff");
                alert.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<MudContainer>(9);
        // The "top" id is the scroll target that OnGoToTopClick passes to the scrollToTarget
        // JavaScript function.
        builder.AddComponentParameter(10, "id", "top");
        builder.AddComponentParameter(11, "MaxWidth", MaxWidth.ExtraExtraLarge);
        builder.AddComponentParameter(12, "Class", "px-0 px-md-10");
        builder.AddComponentParameter(13, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudPaper>(0);
            container.AddComponentParameter(1, "Elevation", 12);
            container.AddComponentParameter(2, "Class", "pa-5 pa-md-10");
            container.AddComponentParameter(3, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<CascadingValue<IEnumerable<PoliticalOfficeLevelModel>>>(0);
                paper.AddComponentParameter(1, "Value", OfficeLevels);
                // Descendants must ask for the cascade by the name "ElectionOfficeLevels" to
                // receive this sorted sequence; a by-type cascade would not match it.
                paper.AddComponentParameter(2, "Name", "ElectionOfficeLevels");
                paper.AddComponentParameter(3, "ChildContent", (RenderFragment)RenderElectionContent);
                paper.CloseComponent();
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderElectionContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "px-4 pb-4");
        // Rendered with no parameters, so anything it needs must come from cascading values above
        // it.
        builder.OpenComponent<ElectionOfficeLevelButtonsBanner>(2);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<MudStack>(3);
        builder.AddComponentParameter(4, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(5, "Class", "mb-4");
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<PRIVEMEX_Button>(0);
            stack.AddComponentParameter(1, "Variant", Variant.Outlined);
            // The Replace rewrites the substring "1.660" to "1.66" in the SVG path markup before
            // it is passed as the icon.
            stack.AddComponentParameter(2, "StartIcon", "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M19 8h-1V3H6v5H5c-1.66 0-3 1.34-3 3v6h4v4h12v-4h4v-6c0-1.660-1.34-3-3-3zM8 5h8v3H8V5zm8 12v2H8v-4h8v2zm2-2v-2H6v2H4v-4c0-.55.45-1 1-1h14c.55 0 1 .45 1 1v4h-2z\"/><circle cx=\"18\" cy=\"11.5\" r=\"1\"/>".Replace("1.660", "1.66"));
            stack.AddComponentParameter(3, "Size", Size.Large);
            stack.AddComponentParameter(4, "IconSize", Size.Large);
            // Binding with this as receiver makes the component re-render after OnPrintClick
            // completes.
            stack.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnPrintClick));
            stack.AddComponentParameter(6, "ChildContent", (RenderFragment)(button =>
            {
                // Shows the print button label taken from the cascaded page content.
                button.AddContent(0, _voterGuidePageContent.PrintListButtonText);
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();

        // The presidential panel appears when the published election sets ShowPres, or when the
        // state key is "--"; either condition alone is enough. A null teltanix or ballot info
        // falls through to false, but a non-null guide with a null USState throws here.
        if (_voterGuide?.BallotInfo?.PublishedElection?.ShowPres == true || (_voterGuide?.USState.StateK ?? "") == "--")
        {
            // Only level key 5 is treated as presidential; if no level has that key, nothing from
            // this block is emitted, including the trailing line break.
            var presidentialLevel = OfficeLevels.FirstOrDefault(x => x.OfficeLevelK == 5);
            if (presidentialLevel is not null)
            {
                builder.OpenComponent<MudExpansionPanels>(7);
                builder.AddComponentParameter(8, "MultiExpansion", true);
                builder.AddComponentParameter(9, "Square", true);
                builder.AddComponentParameter(10, "Elevation", 0);
                builder.AddComponentParameter(11, "Class", "election-expansion");
                builder.AddComponentParameter(12, "ChildContent", (RenderFragment)(panels =>
                {
                    panels.OpenElement(0, "div");
                    // The element id is the level key as text, for example "5" for the
                    // presidential panel or "7" for level 7.
                    panels.AddAttribute(1, "id", presidentialLevel.OfficeLevelK.ToString());
                    panels.AddContent(2, OfficeLevelPanel(presidentialLevel));
                    panels.CloseElement();
                }));
                builder.CloseComponent();
                builder.AddMarkupContent(13, "<br>");
            }
        }

        // The election blurb appears only when at least one level above 5 exists, so an election
        // with only the presidential level skips it. Levels below 5 are rendered by neither this
        // block nor the panels below.
        if (OfficeLevels.Any(x => x.OfficeLevelK > 5))
        {
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "style", "background-color:rgb(31, 61, 104); color:#eeeeee");
            builder.OpenComponent<ElectionBlurb.ElectionBlurbBanner>(16);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(17, "<br>");
        }

        builder.OpenComponent<MudExpansionPanels>(18);
        builder.AddComponentParameter(19, "MultiExpansion", true);
        builder.AddComponentParameter(20, "Square", true);
        builder.AddComponentParameter(21, "Elevation", 0);
        builder.AddComponentParameter(22, "Class", "election-expansion");
        builder.AddComponentParameter(23, "ChildContent", (RenderFragment)(panels =>
        {
            // All levels with a key above 5 share one multi-expansion panel group, in ascending
            // key order, each wrapped in its own div with a trailing line break.
            foreach (var officeLevel in OfficeLevels.Where(x => x.OfficeLevelK > 5).OrderBy(x => x.OfficeLevelK))
            {
                panels.OpenElement(0, "div");
                panels.AddAttribute(1, "id", officeLevel.OfficeLevelK.ToString());
                panels.AddContent(2, OfficeLevelPanel(officeLevel));
                panels.AddMarkupContent(3, "<br>");
                panels.CloseElement();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudPaper>(24);
        builder.AddComponentParameter(25, "Elevation", 1);
        builder.AddComponentParameter(26, "Class", "mb-4");
        builder.AddComponentParameter(27, "ChildContent", (RenderFragment)(paper =>
        {
            // The paper itself is always emitted; only the alert inside it depends on a non-empty
            // presidential note, and its text comes from GetPresidentialElectionNote with the
            // placeholders filled in.
            if (!(_election?.ElecPresidentialNote ?? "").IsNullOrEmpty())
            {
                paper.OpenComponent<AlertBanner>(0);
                paper.AddComponentParameter(1, "Text", GetPresidentialElectionNote());
                paper.AddComponentParameter(2, "BackgroundColor", "#ffffff");
                paper.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "style", "background-color:rgb(31, 61, 104); color:#eeeeee");
        // The other-races blurb is always rendered, on the same dark background as the election
        // blurb.
        builder.OpenComponent<OtherRacesOnBallotBlurb.OtherRacesOnBallotBlurb>(30);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<MudContainer>(31);
        builder.AddComponentParameter(32, "MaxWidth", MaxWidth.ExtraExtraLarge);
        builder.AddComponentParameter(33, "Class", "px-0 px-md-10 pt-4");
        builder.AddComponentParameter(34, "ChildContent", (RenderFragment)(container =>
        {
            // Same null-or-empty rule as the election alert: the container is always emitted but
            // holds an alert only when ElecNote has text.
            if (!(_election?.ElecNote ?? "").IsNullOrEmpty())
            {
                container.OpenComponent<AlertBanner>(0);
                container.AddComponentParameter(1, "Text", _election.ElecNote);
                container.AddComponentParameter(2, "BackgroundColor", "#ffffff");
                container.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Cascades the level model so the parameterless OfficeLevelBanner inside the panel can read
    /// which level it shows; each panel starts expanded.
    /// </summary>
    private RenderFragment OfficeLevelPanel(PoliticalOfficeLevelModel officeLevel) => builder =>
    {
        builder.OpenComponent<CascadingValue<PoliticalOfficeLevelModel>>(0);
        builder.AddComponentParameter(1, "Value", officeLevel);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(cascade =>
        {
            cascade.OpenComponent<MudExpansionPanel>(0);
            cascade.AddComponentParameter(1, "Class", expansionPanelClasses);
            cascade.AddComponentParameter(2, "Expanded", true);
            // The title fragment is built per level, so each panel header carries its own level
            // name.
            cascade.AddComponentParameter(3, "TitleContent", OfficeLevelTitle(officeLevel));
            cascade.AddComponentParameter(4, "ChildContent", (RenderFragment)(panel =>
            {
                panel.OpenComponent<OfficeLevel.OfficeLevelBanner>(0);
                panel.CloseComponent();
            }));
            cascade.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Header for a level panel: a grid with a back-to-top button on the left and the level name,
    /// upper-cased, in the center column; on small screens both items take the full width.
    /// </summary>
    private RenderFragment OfficeLevelTitle(PoliticalOfficeLevelModel officeLevel) => builder =>
    {
        builder.OpenComponent<MudPaper>(0);
        builder.AddComponentParameter(1, "Elevation", 0);
        builder.AddComponentParameter(2, "Class", "d-flex align-center color-white bg-color-primary");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudGrid>(0);
            paper.AddComponentParameter(1, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(0);
                grid.AddComponentParameter(1, "xs", 12);
                grid.AddComponentParameter(2, "md", 4);
                grid.AddComponentParameter(3, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudPaper>(0);
                    item.AddComponentParameter(1, "Elevation", 0);
                    item.AddComponentParameter(2, "Class", "d-flex justify-start color-white bg-color-primary");
                    item.AddComponentParameter(3, "ChildContent", (RenderFragment)(inner =>
                    {
                        inner.OpenComponent<MudButton>(0);
                        inner.AddComponentParameter(1, "Variant", Variant.Filled);
                        inner.AddComponentParameter(2, "Color", Color.Tertiary);
                        inner.AddComponentParameter(3, "Size", Size.Small);
                        inner.AddComponentParameter(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnGoToTopClick));
                        inner.AddComponentParameter(5, "ChildContent", (RenderFragment)(button =>
                        {
                            button.AddContent(0, "Back to Top");
                        }));
                        inner.CloseComponent();
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(4);
                grid.AddComponentParameter(5, "xs", 12);
                grid.AddComponentParameter(6, "md", 4);
                grid.AddComponentParameter(7, "Class", "d-flex justify-center");
                grid.AddComponentParameter(8, "ChildContent", (RenderFragment)(item =>
                {
                    // Text is asked for the culture held in AppState.MrCulture, and the result is
                    // upper-cased before display.
                    item.AddContent(0, officeLevel.Text(AppState.MrCulture).ToUpper());
                }));
                grid.CloseComponent();
            }));
            paper.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Records the key of the election last seen; when the cascaded election keeps the same ElecK,
    /// the method returns before reassigning it.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        if (key == _election.ElecK) return;
        key = _election.ElecK;
    }

    /// <summary>
    /// Returns an empty subtitle for a primary election when the request type is HomeAddress1;
    /// otherwise the election day as full month name, two-digit day and four-digit year.
    /// </summary>
    private string GetElectionSubtitle()
    {
        if (_voterGuide.VoterGuideRequest.VoterGuideRequestType == VoterGuideRequestType.HomeAddress1 &&
            _election.IsPrimary) return "";

        return $"{_election.ElecDay:MMMM dd, yyyy}";
    }

    /// <summary>
    /// Forwards the request to ApiElectionService.GetOfficeLevels and awaits its result.
    /// </summary>
    private async Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevelsAsync(GetOfficeLevelRequest request) =>
        await ApiElectionService.GetOfficeLevels(request);


    /// <summary>
    /// Fills the [[election-date]] and [[publication-date]] placeholders in the presidential note.
    /// The publication date is the created election's EstimPublicOn, or the words "already
    /// published" when there is no estimate. For example, "Published [[publication-date]]" with no
    /// estimate becomes "Published already published". A null note yields "".
    /// </summary>
    private string GetPresidentialElectionNote()
    {
        var electionDate = _election.ElecDay;
        // BallotInfo is dereferenced without a null check, while CreatedElection may be null,
        // which selects the "already published" text.
        var estimatedPubDate = _voterGuide.BallotInfo.CreatedElection?.EstimPublicOn;
        var electionDateString = $"{electionDate:MMMM dd, yyyy}";
        var estimPubOnDate = estimatedPubDate is null
            ? $"already published"
            : $"{_voterGuide.BallotInfo.CreatedElection!.EstimPublicOn:MMMM dd, yyyy}";

        return (_election.ElecPresidentialNote ?? "")
            .Replace("[[election-date]]", electionDateString)
            .Replace("[[publication-date]]", estimPubOnDate);
    }

    private async Task OnGoToTopClick()
    {
        // Calls the page-level JavaScript function scrollToTarget with "top", the id given to the
        // main container in RenderBannerContent.
        await JsRuntime.InvokeAsync<string>("scrollToTarget", "top");
    }

    private async Task OnPrintClick()
    {
        // Without local storage the dialog is not shown. Existing snackbars are cleared, the
        // snackbar position is set to top center for later messages as well, and a warning with
        // the common disabled-storage text is shown. Then the method returns.
        if(!AppState.IsLocalStorageAvailable)
        {
            var msg = AppState.CommonPageContents.LocalStorageDisabledMessage;
            Snackbar.Clear();
            Snackbar.Configuration.PositionClass = Defaults.Classes.Position.TopCenter;
            Snackbar.Add(msg, Severity.Warning);
            // Runs StateHasChanged through InvokeAsync so the re-render is dispatched on the
            // renderer's synchronization context.
            await InvokeAsync(StateHasChanged);
            return;
        }

        var dialogOptions = new DialogOptions
        {
            CloseOnEscapeKey = true,
            MaxWidth = MaxWidth.Large,
            Position = DialogPosition.Center
        };
        // The absolute form of the current URI is what replaces [[page-url]] in the footer
        // template.
        var fullUri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);

        // Any exception while building the footer, opening the dialog or awaiting its result is
        // logged and swallowed, so a failure here does not fault the click handler.
        try
        {
            var footerText = _voterGuidePageContent.FooterTextTemplate.Replace("[[page-url]]", fullUri.ToString());
            var parameters = new DialogParameters<ShareVoterGuideDialog>
            {
                { x => x.VoterGuide, _voterGuide },
                { x => x.FooterText, footerText }
            };
            // A null title is passed, so the dialog gets no title from this call; it receives the
            // whole voter guide and the filled-in footer text.
            var dialog = await DialogService.ShowAsync<ShareVoterGuideDialog>(null, parameters, dialogOptions);
            // Waits until the dialog closes; the returned result is not used afterwards.
            var result = await dialog.Result;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Error in OnPrintClick");
        }
    }
}
