/*
 * Shows a candidate's published scorecards in two groups, conservative and then liberal
 * organizations, inside the profile's Scorecards section. A shared Fetch component calls
 * FetchCandidateData with Request and then renders one of its loading, empty or result views.
 * FetchCandidateData writes the outcome into the Scorecards entry of a cascaded section
 * dictionary, which other components share, and reports it through OnLoaded. The _key and
 * _keyRequest fields allow one load per Request instance. Each group is laid out twice, as a grid
 * of large items for medium and wider screens and as a stack of small items for small screens.
 * Clicking an item's information control opens a dialog with that scorecard's organization and
 * description.
 */
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Election;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile;

/// <summary>
/// DialogService, ApiElectionService and Logger are used below but not declared in this class, so
/// they are inherited from IVG_ComponentBase.
/// </summary>
public class CandidateProfileScoreCards : IVG_ComponentBase
{
    /// <summary>
    /// Renders a single Fetch component. It passes Request as Args and FetchCandidateData as
    /// FetchFunc, plus a result view, a loading view and an empty view. The integer passed with
    /// each builder call marks that call's fixed place in the render tree, which Blazor uses to
    /// match elements between renders.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.Fetch<IVG.Data.Records.VGFinal.CandidateProfileScorecardModel, jaldeRia.Shared.Services.Election.GetCandidateRequest>>(0);
        __builder.AddComponentParameter(1, "Args", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<jaldeRia.Shared.Services.Election.GetCandidateRequest>(Request));
        __builder.AddComponentParameter(2, "FetchFunc", new System.Func<jaldeRia.Shared.Services.Election.GetCandidateRequest, System.Threading.Tasks.Task<IVG.Data.Records.VGFinal.CandidateProfileScorecardModel>>(FetchCandidateData));
        __builder.AddAttribute(3, "OkView", (Microsoft.AspNetCore.Components.RenderFragment<IVG.Data.Records.VGFinal.CandidateProfileScorecardModel>)((IVG.Data.Records.VGFinal.CandidateProfileScorecardModel fetchContext) => (__builder2) =>
        {
            // The null-safe test renders nothing when fetchContext is null. FetchCandidateData
            // returns null both when there are no scorecards and when the load fails, so a result
            // view with content always has at least one scorecard group flag set.
            if (fetchContext?.HaveScorecards ?? false)
            {
                __builder2.OpenElement(4, "div");
                // The enum value becomes the element's id, so this div can be the target of a link
                // to the Scorecards section.
                __builder2.AddAttribute(5, "id", CandidateProfileSectionTypes.Scorecards);
                __builder2.OpenComponent<jaldeRia.Client.Components.CandidateProfile.CandidateProfileSection>(6);
                __builder2.AddComponentParameter(7, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_content.Scorecards));
                __builder2.AddComponentParameter(8, "BackToTop", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_content.BackToTop));
                __builder2.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<jaldeRia.Client.Components.CandidateProfile.CandidateProfileHeadingLevel2>(10);
                    __builder3.AddComponentParameter(11, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_content.ConservativeOrganizations));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(12, "\r\n\r\n                    ");
                    // MudHidden with Invert set shows its content only at the given breakpoint, so
                    // this grid of large items appears only on medium and wider screens.
                    __builder3.OpenComponent<global::MudBlazor.MudHidden>(13);
                    __builder3.AddComponentParameter(14, "Breakpoint", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Breakpoint>(Breakpoint.MdAndUp));
                    __builder3.AddComponentParameter(15, "Invert", true);
                    __builder3.AddAttribute(16, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudGrid>(17);
                        __builder4.AddComponentParameter(18, "Spacing", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(5));
                        __builder4.AddComponentParameter(19, "Justify", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Justify>(Justify.Center));
                        __builder4.AddComponentParameter(20, "Class", "mud-grid-spacing-md-3");
                        __builder4.AddAttribute(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            // first skips the divider before the first card, so n cards get n-1
                            // dividers between them. For three cards the output is card, divider,
                            // card, divider, card, and with zero cards nothing is rendered.
                            bool first = true;
                            // ScorecardGroups must not be null here, because Enumerable.Where
                            // inside GetConservativeCards throws ArgumentNullException on a null
                            // source. The query is rebuilt and enumerated again for each layout on
                            // every render.
                            foreach (PublishedScorecard scorecard in GetConservativeCards(fetchContext.ScorecardGroups))
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                {
                                    // The divider is wrapped in a full-width item (xs 12) so it
                                    // takes a row of its own in the grid. The zero padding cancels
                                    // the grid spacing around it.
                                    __builder5.OpenComponent<global::MudBlazor.MudItem>(22);
                                    __builder5.AddComponentParameter(23, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                                    __builder5.AddComponentParameter(24, "Style", "padding: 0 !important;");
                                    __builder5.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                        __builder6.OpenComponent<global::MudBlazor.MudDivider>(26);
                                        __builder6.AddComponentParameter(27, "Style", "width: 95%; margin: auto;");
                                        __builder6.CloseComponent();
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                }
                                // Both the large and the small item receive OnInformationClick, so
                                // either layout opens the same dialog.
                                __builder5.OpenComponent<jaldeRia.Client.Components.CandidateProfile.CandidateScoreCardItemLarge>(28);
                                __builder5.AddComponentParameter(29, "Scorecard", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IVG.Data.Models.VgFinal.PublishedScorecard>(scorecard));
                                __builder5.AddComponentParameter(30, "OnInformationClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Action<IVG.Data.Models.VgFinal.PublishedScorecard>>(OnInformationClick));
                                __builder5.CloseComponent();
                            }
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(31, "\r\n\r\n                    ");
                    // This is the inverse of the grid above: only on small and narrower screens,
                    // the same cards are shown as small items in a vertical stack with narrower
                    // dividers.
                    __builder3.OpenComponent<global::MudBlazor.MudHidden>(32);
                    __builder3.AddComponentParameter(33, "Breakpoint", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Breakpoint>(Breakpoint.SmAndDown));
                    __builder3.AddComponentParameter(34, "Invert", true);
                    __builder3.AddAttribute(35, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudStack>(36);
                        __builder4.AddAttribute(37, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            bool first = true;
                            foreach (PublishedScorecard scorecard in GetConservativeCards(fetchContext.ScorecardGroups))
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                {
                                    __builder5.OpenComponent<global::MudBlazor.MudDivider>(38);
                                    __builder5.AddComponentParameter(39, "Style", "width: 70%; margin: auto;");
                                    __builder5.CloseComponent();
                                }
                                __builder5.OpenComponent<jaldeRia.Client.Components.CandidateProfile.CandidateScoreCardItemSmall>(40);
                                __builder5.AddComponentParameter(41, "OnInformationClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Action<IVG.Data.Models.VgFinal.PublishedScorecard>>(OnInformationClick));
                                __builder5.AddComponentParameter(42, "Scorecard", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IVG.Data.Models.VgFinal.PublishedScorecard>(scorecard));
                                __builder5.CloseComponent();
                            }
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    // The two line breaks separate the conservative block from the liberal block
                    // that follows.
                    __builder3.AddMarkupContent(43, "\r\n\r\n                    <br>\r\n                    <br>\r\n                    ");
                    __builder3.OpenComponent<jaldeRia.Client.Components.CandidateProfile.CandidateProfileHeadingLevel2>(44);
                    __builder3.AddComponentParameter(45, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_content.LiberalOrganizations));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(46, "\r\n\r\n                    ");
                    // The liberal block repeats the conservative layout exactly, but takes its
                    // cards from GetLiberalCards.
                    __builder3.OpenComponent<global::MudBlazor.MudHidden>(47);
                    __builder3.AddComponentParameter(48, "Breakpoint", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Breakpoint>(Breakpoint.MdAndUp));
                    __builder3.AddComponentParameter(49, "Invert", true);
                    __builder3.AddAttribute(50, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudGrid>(51);
                        __builder4.AddComponentParameter(52, "Spacing", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(5));
                        __builder4.AddComponentParameter(53, "Justify", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Justify>(Justify.Center));
                        __builder4.AddComponentParameter(54, "Class", "mud-grid-spacing-md-3");
                        __builder4.AddAttribute(55, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            bool first = true;
                            // The same first-flag rule applies here: dividers go only between
                            // liberal cards, never before the first.
                            foreach (PublishedScorecard scorecard in GetLiberalCards(fetchContext.ScorecardGroups))
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                {
                                    __builder5.OpenComponent<global::MudBlazor.MudItem>(56);
                                    __builder5.AddComponentParameter(57, "xs", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                                    __builder5.AddComponentParameter(58, "Style", "padding: 0 !important;");
                                    __builder5.AddAttribute(59, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                        __builder6.OpenComponent<global::MudBlazor.MudDivider>(60);
                                        __builder6.AddComponentParameter(61, "Style", "width: 95%; margin: auto;");
                                        __builder6.CloseComponent();
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                }
                                __builder5.OpenComponent<jaldeRia.Client.Components.CandidateProfile.CandidateScoreCardItemLarge>(62);
                                __builder5.AddComponentParameter(63, "Scorecard", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IVG.Data.Models.VgFinal.PublishedScorecard>(scorecard));
                                __builder5.AddComponentParameter(64, "OnInformationClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Action<IVG.Data.Models.VgFinal.PublishedScorecard>>(OnInformationClick));
                                __builder5.CloseComponent();
                            }
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(65, "\r\n\r\n                    ");
                    __builder3.OpenComponent<global::MudBlazor.MudHidden>(66);
                    __builder3.AddComponentParameter(67, "Breakpoint", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Breakpoint>(Breakpoint.SmAndDown));
                    __builder3.AddComponentParameter(68, "Invert", true);
                    __builder3.AddAttribute(69, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.MudStack>(70);
                        __builder4.AddAttribute(71, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            bool first = true;
                            // The same list must not be null here either, since GetLiberalCards
                            // filters it with Enumerable.Where.
                            foreach (PublishedScorecard scorecard in GetLiberalCards(fetchContext.ScorecardGroups))
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                {
                                    __builder5.OpenComponent<global::MudBlazor.MudDivider>(72);
                                    __builder5.AddComponentParameter(73, "Style", "width: 70%; margin: auto;");
                                    __builder5.CloseComponent();
                                }
                                __builder5.OpenComponent<jaldeRia.Client.Components.CandidateProfile.CandidateScoreCardItemSmall>(74);
                                __builder5.AddComponentParameter(75, "OnInformationClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Action<IVG.Data.Models.VgFinal.PublishedScorecard>>(OnInformationClick));
                                __builder5.AddComponentParameter(76, "Scorecard", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IVG.Data.Models.VgFinal.PublishedScorecard>(scorecard));
                                __builder5.CloseComponent();
                            }
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
        }
        ));
        // While the fetch runs, a centered, indeterminate progress spinner fills a 500px-high gray
        // box.
        __builder.AddAttribute(77, "LoadingView", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(78, "div");
            __builder2.AddAttribute(79, "class", "mud-background-gray");
            __builder2.OpenComponent<global::MudBlazor.MudStack>(80);
            __builder2.AddComponentParameter(81, "style", "height: 500px");
            __builder2.AddComponentParameter(82, "AlignItems", new System.Nullable<MudBlazor.AlignItems>(AlignItems.Center));
            __builder2.AddComponentParameter(83, "Justify", new System.Nullable<MudBlazor.Justify>(Justify.Center));
            __builder2.AddAttribute(84, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::MudBlazor.MudProgressCircular>(85);
                __builder3.AddComponentParameter(86, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(Color.Primary));
                __builder3.AddComponentParameter(87, "Indeterminate", true);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }
        ));
        // The empty view passes an empty Text to DefaultEmptyView.
        __builder.AddAttribute(88, "EmptyView", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<jaldeRia.Client.Components._Shared.DefaultEmptyView>(89);
            __builder2.AddComponentParameter(90, "Text", "");
            __builder2.CloseComponent();
        }
        ));
        // Keying the Fetch component on the Request instance makes a new instance replace the
        // component instead of updating it, so the new fetch loads for the new request.
        __builder.SetKey(Request);
        __builder.CloseComponent();
    }

    /// <summary>
    /// Provides the section title, back-to-top text and the two group headings used in the render
    /// tree.
    /// </summary>
    [CascadingParameter] private CandidateProfileContent _content { get; set; }

    /// <summary>
    /// This is a named cascade that is shared with other profile components. FetchCandidateData
    /// writes load status into its Scorecards entry, and a null cascade stops the fetch before any
    /// work is done.
    /// </summary>
    [CascadingParameter(Name = "CandidateProfileSections")]
    private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel>? _candidateProfileSections { get; set; }

    /// <summary>
    /// The reference identity of this object matters, not its contents. It is the render key of the
    /// Fetch component and the value compared against _keyRequest.
    /// </summary>
    [Parameter] public GetCandidateRequest Request { get; set; } = new();
    /// <summary>
    /// Receives the Scorecards section model after each load that actually runs, whether it
    /// succeeds, comes back empty or fails.
    /// </summary>
    [Parameter] public Action<CandidateProfileSectionModel?>? OnLoaded { get; set; }

    /// <summary>
    /// -1 means no load has started yet. FetchCandidateData sets it to 1 when a load starts.
    /// </summary>
    int _key = -1;

    /// <summary>
    /// The request that the last load was started for.
    /// </summary>
    GetCandidateRequest? _keyRequest;

    /// <summary>
    /// Opens a MessageBoxDialog that uses the scorecard's Organization as its title and its
    /// Description as its body. The dialog closes from its close button or the Escape key.
    /// </summary>
    void OnInformationClick(PublishedScorecard scorecard)
    {

        var dialogParameters = new DialogParameters<MessageBoxDialog>
        {
            { x => x.Title, scorecard.Organization },
            { x => x.Description, scorecard.Description },
        };

        var options = new DialogOptions()
        {
            CloseButton = true,
            MaxWidth = MaxWidth.Large,
            CloseOnEscapeKey = true,
        };

        // The dialog is shown with an empty title argument, and its result is neither awaited nor
        // read.
        DialogService.Show<MessageBoxDialog>("", dialogParameters, options);
    }

    /// <summary>
    /// Lazily selects the groups whose GroupType is Conservative and flattens their Scorecards.
    /// Order is kept: groups in list order, then cards in group order. For example, groups
    /// [Conservative{a,b}, Liberal{c}, Conservative{d}] yield a, b, d.
    /// </summary>
    IEnumerable<PublishedScorecard> GetConservativeCards(List<PublishedScorecardGroup>? pubCandidateScorecardGroups)
    {
        return pubCandidateScorecardGroups
                   .Where(x => x.GroupType == PublishedScorecardGroup.ScorecardGroupType.Conservative)
                   .SelectMany(group => group.Scorecards);
    }

    /// <summary>
    /// Works the same way as GetConservativeCards, but for Liberal groups. With the groups from
    /// that example it yields only c.
    /// </summary>
    IEnumerable<PublishedScorecard> GetLiberalCards(List<PublishedScorecardGroup>? pubCandidateScorecardGroups)
    {
        return pubCandidateScorecardGroups
                   .Where(x => x.GroupType == PublishedScorecardGroup.ScorecardGroupType.Liberal)
                   .SelectMany(group => group.Scorecards);
    }

    /// <summary>
    /// Loads the scorecards for one request and records the outcome on the shared Scorecards
    /// section model. It returns null when the cascaded sections are missing, on a repeated call
    /// for the same request, when there are no scorecards, and when the request throws.
    /// </summary>
    async Task<CandidateProfileScorecardModel?> FetchCandidateData(GetCandidateRequest request)
    {
        // Without the cascaded dictionary there is nowhere to record status, so the method returns
        // before setting _key, before any API call and before calling OnLoaded.
        if (_candidateProfileSections == null)
        {
            return null;
        }

        // _key limits the load to one run per request. Later calls for the same Request return
        // null without calling the API or OnLoaded.
        if (_key == 1 && ReferenceEquals(request, _keyRequest))
        {
            return null;
        }
        else
        {
            // A different Request instance, even one with equal contents, passes the check above
            // and starts a new load.
            _key = 1;
            _keyRequest = request;
        }

        CandidateProfileScorecardModel? response = null;

        // The dictionary indexer throws KeyNotFoundException if the Scorecards entry is absent, so
        // the cascade must always contain it.
        var section = _candidateProfileSections[CandidateProfileSectionTypes.Scorecards];
        // HasReturned is set before the API call, so it is already true while the request is still
        // pending. It stays true after both success and failure.
        section.HasReturned = true;

        try
        {
            // The service returns a sequence of which only the first model is used. An empty
            // sequence gives null and falls into the else branch.
            response = (await ApiElectionService.GetCandidateProfileScorecardAsync(request)).FirstOrDefault();

            // The comparison with true also covers a null response, which counts as having no
            // scorecards.
            if (response?.HaveScorecards == true)
            {
                section.HasData = true;
            }
            else
            {
                // A model without scorecards is turned into null, so the caller sees the same
                // result as for a missing model, and HasData stays unset.
                response = null;
            }
        }
        catch (Exception e)
        {
            // On failure the exception is logged and HasError is set. response stays null because
            // the assignment never completes, and execution continues so that OnLoaded still runs.
            Logger.LogError(e, "Exception fetching the Scorecard data.");
            section.HasError = true;
        }

        // OnLoaded runs after the success, empty and failure paths, but not after either early
        // return above.
        OnLoaded?.Invoke(section);

        return response;
    }
}
