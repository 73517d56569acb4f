/*
 * Renders the candidate profile page as a hand-built render tree. On initialization it fills
 * missing keys from the query string and loads the page's localized text; on each parameter set
 * for a new URI it checks the route, validates preview links and rebuilds the section dictionary.
 * Rendering wraps the body in an error boundary, shows a loading or error view, or else cascades
 * the page text to a Fetch component that calls GetPublishedCandidates with the shared Request.
 * Each section component gets that same Request and reports back through OnChildComponentLoaded,
 * which can switch on the title disclaimer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.DonateBanner;
using jaldeRia.Client.Components._Shared.SignupBanner;
using jaldeRia.Client.Components._Shared.TimedPopup;
using jaldeRia.Client.Components.VoterGuide.Candidate;
using jaldeRia.Client.Pages;

using IVG.Data.Libs;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;

using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Utilities;

using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile;

[Route("/candidate")]
[Route("/candidate/{CanK:int}")]
[Route("/candidate/{CanK:int}/race/{RaceK:int}/election/{eleck:int}")]
[Route("/candidate/preview/{CanK:int}/race/{RaceK:int}/election/{eleck:int}")]
[Route("/preview/candidate")]
public class CandidateProfilePage : IVG_ComponentBase {
    /// <summary>
    /// Candidate key from the route; CheckQueryStringParameters fills it only while it is still
    /// null, while GetPublishedCandidates overwrites it whenever the query has a canK value.
    /// </summary>
    [Parameter]
    public int? CanK { get; set; }

    [Parameter]
    public int? RaceK { get; set; }

    [Parameter]
    public int? ElecK { get; set; }

    /// <summary>
    /// Set only by OnParametersSetAsync after a preview path passes PreviewHashValid and the
    /// election key check; it is passed to PreviewOverlay.
    /// </summary>
    private bool _isPreview;
    /// <summary>
    /// Appended as a superscript to the section title when _showDisclaimer is set.
    /// </summary>
    private string _disclaimerChar { get; set; } = "*";
    /// <summary>
    /// Starts false and only ever goes from false to true, through OnChildComponentLoaded, once any
    /// section reports ShowDisclaimer.
    /// </summary>
    private bool _showDisclaimer;
    private string _errorMessage = string.Empty;
    /// <summary>
    /// Localized page text from OnInitializedAsync; it stays null if that load throws, and
    /// OnParametersSetAsync builds no sections until it is set.
    /// </summary>
    private CandidateProfileContent _pageContent;
    private bool _hasError;
    private bool _isLoading;
    private string _stateK;
    /// <summary>
    /// Absolute URI, query included, that the sections were last built for, so changing only the
    /// query string also counts as a new page.
    /// </summary>
    private string _key = string.Empty;

    /// <summary>
    /// One instance is shared by the Fetch component and every section; GetPublishedCandidates
    /// fills its keys in place before each fetch.
    /// </summary>
    public GetCandidateRequest Request { get; set; } = new ();

    /// <summary>
    /// Keyed by section type and cascaded under the name "CandidateProfileSections", so child
    /// components must ask for that name to receive it.
    /// </summary>
    private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel> _candidateProfileSections;

    #region Layout

    /// <summary>
    /// Sequence numbers here are fixed literals, so the diff can match frames across renders. The
    /// error boundary catches exceptions thrown while rendering the body and shows DefaultErrorView
    /// with the caught exception.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<PageTitle>(0);
        builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(0, "iVG - Candidate Profile")));
        builder.CloseComponent();

        builder.OpenComponent<TriggeredPopups>(2);
        builder.AddComponentParameter(3, "VoterGuideWaitTime", 5);
        builder.AddComponentParameter(4, "SignupWaitTime", 30);
        builder.CloseComponent();

        builder.OpenComponent<ErrorBoundary>(5);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)BuildPageBody);
        builder.AddComponentParameter(7, "ErrorContent", (RenderFragment<Exception>)(exception => errorBuilder => {
            errorBuilder.OpenComponent<DefaultErrorView>(0);
            errorBuilder.AddComponentParameter(1, "Height", (int?)500);
            errorBuilder.AddComponentParameter(2, "Exception", exception);
            errorBuilder.AddComponentParameter(3, "Message", "Error displaying candidate profile");
            errorBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Checks run in order and return early: loading wins over error, and only when neither is set
    /// does the page text get cascaded to the content.
    /// </summary>
    private void BuildPageBody(RenderTreeBuilder builder) {
        if (_isLoading) {
            builder.OpenComponent<DefaultLoadingView>(0);
            builder.AddComponentParameter(1, "Height", (int?)500);
            builder.CloseComponent();
            return;
        }

        if (_hasError) {
            builder.OpenComponent<DefaultErrorView>(2);
            builder.AddComponentParameter(3, "Height", (int?)500);
            builder.AddComponentParameter(4, "Message", AppState.CommonPageContents.DefaultGenericErrorMessage);
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<CascadingValue<CandidateProfileContent>>(5);
        builder.AddComponentParameter(6, "Value", _pageContent);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)BuildPageContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// SetKey ties the Fetch component to the Request object's identity: assigning a new Request
    /// instance would drop the old Fetch and create a fresh one, while mutating the existing one
    /// keeps it.
    /// </summary>
    private void BuildPageContent(RenderTreeBuilder builder) {
        builder.OpenComponent<Fetch<PublishedCandidateModel, GetCandidateRequest>>(0);
        builder.AddComponentParameter(1, "Args", Request);
        builder.AddComponentParameter(2, "FetchFunc", new Func<GetCandidateRequest, Task<PublishedCandidateModel>>(GetPublishedCandidates));
        builder.AddComponentParameter(3, "OkView", (RenderFragment<PublishedCandidateModel>)(candidateModel => candidateBuilder => BuildCandidateView(candidateBuilder, candidateModel)));
        builder.AddComponentParameter(4, "LoadingView", (RenderFragment)(loadingBuilder => {
            loadingBuilder.OpenComponent<CandidatePage_Loading>(0);
            loadingBuilder.AddComponentParameter(1, "CanK", CanK);
            loadingBuilder.CloseComponent();
        }));
        builder.AddComponentParameter(5, "EmptyView", (RenderFragment)(emptyBuilder => {
            emptyBuilder.OpenComponent<DefaultEmptyView>(0);
            // Reads _pageContent when the empty view renders, which needs the page text to have
            // loaded.
            emptyBuilder.AddComponentParameter(1, "Text", _pageContent.NoData);
            emptyBuilder.CloseComponent();
        }));
        builder.SetKey(Request);
        builder.CloseComponent();

        builder.OpenComponent<SignupBanner>(6);
        builder.AddComponentParameter(7, "BannerLocation", SignupFormLocation.CandidateProfile);
        builder.AddComponentParameter(8, "Reference", "Candidate Profile");
        builder.CloseComponent();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "style", "width: 100%");
        builder.OpenComponent<DonateBanner>(11);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// LogVisit takes its keys from the fetched model, not from the page parameters, so it logs
    /// what the server returned.
    /// </summary>
    private void BuildCandidateView(RenderTreeBuilder builder, PublishedCandidateModel candidateModel) {
        builder.OpenComponent<CascadingValue<PublishedCandidateModel>>(0);
        builder.AddComponentParameter(1, "Value", candidateModel);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(contentBuilder => {
            contentBuilder.OpenComponent<LogVisit>(0);
            contentBuilder.AddComponentParameter(1, "WebPageK", WebPage.CandidateProfile);
            contentBuilder.AddComponentParameter(2, "StateK", candidateModel.Candidate.Race.Election.StateK);
            contentBuilder.AddComponentParameter(3, "ElecK", (int?)candidateModel.Candidate.Race.ElecK);
            contentBuilder.AddComponentParameter(4, "RaceKs", new List<int> { candidateModel.Candidate.Race.RaceK });
            contentBuilder.AddComponentParameter(5, "CandidateK", (int?)candidateModel.Candidate.CanK);
            contentBuilder.AddComponentParameter(6, "ExtraInformation", candidateModel.Candidate.FullName);
            contentBuilder.CloseComponent();

            contentBuilder.OpenElement(7, "div");
            contentBuilder.AddAttribute(8, "id", "top");
            contentBuilder.OpenComponent<MudStack>(9);
            contentBuilder.AddComponentParameter(10, "Class", "mud-background-gray py-10 px-lg-12 mud-elevation-5");
            contentBuilder.AddComponentParameter(11, "AlignItems", (AlignItems?)AlignItems.Center);
            contentBuilder.AddComponentParameter(12, "Justify", (Justify?)Justify.Center);
            contentBuilder.AddComponentParameter(13, "Spacing", 5);
            contentBuilder.AddComponentParameter(14, "Style", "height: 100%;");
            contentBuilder.AddComponentParameter(15, "ChildContent", (RenderFragment)(stackBuilder => BuildCandidateHeader(stackBuilder, candidateModel)));
            contentBuilder.CloseComponent();
            contentBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void BuildCandidateHeader(RenderTreeBuilder builder, PublishedCandidateModel candidateModel) {
        var candidate = candidateModel.Candidate;

        // Trimming first means a code of only spaces counts as empty; a null code gives null
        // through the ?. operator, and IsNullOrEmpty(null) is true, so no chip is shown either
        // way.
        if (!string.IsNullOrEmpty(candidate.WinnerStatus.WinnerStatusCode?.Trim())) {
            builder.OpenComponent<MudChip<string>>(0);
            builder.AddComponentParameter(1, "Style", CandidateHelper.GetWinnerStatusChipStyle(candidate.WinnerStatus.Color));
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(chipBuilder =>
                chipBuilder.AddContent(0, candidate.WinnerStatus.Text(AppState.MrCulture).AsMarkupString())));
            builder.CloseComponent();
        }

        builder.OpenComponent<MudImage>(3);
        builder.AddComponentParameter(4, "Class", "rounded-lg");
        // The photo uses the page's CanK rather than candidate.CanK; when CanK is null,
        // GetValueOrDefault passes 0.
        builder.AddComponentParameter(5, "Src", CandidateModel.GetPhotoUrl(CanK.GetValueOrDefault()));
        builder.AddComponentParameter(6, "Width", (int?)142);
        builder.AddComponentParameter(7, "Height", (int?)142);
        builder.CloseComponent();

        builder.OpenComponent<IVG_Text>(8);
        builder.AddComponentParameter(9, "Typo", Typo.h3);
        builder.AddComponentParameter(10, "Align", Align.Center);
        builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(nameBuilder => {
            nameBuilder.OpenElement(0, "strong");
            nameBuilder.AddAttribute(1, "class", "color-primary-900");
            nameBuilder.AddContent(2, candidate.FullName);
            nameBuilder.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<PartnerEndorsementIcon>(12);
        builder.AddComponentParameter(13, "PartnerK", AppState.Voter.mrPartnerK);
        builder.AddComponentParameter(14, "Candidate", (ICandidateBasic)candidate);
        builder.CloseComponent();

        builder.OpenElement(15, "div");
        builder.OpenComponent<IVG_Text>(16);
        builder.AddComponentParameter(17, "Align", Align.Center);
        builder.AddComponentParameter(18, "ChildContent", (RenderFragment)(partyBuilder => {
            partyBuilder.AddContent(0, candidate.PoliticalParty.Text);
            partyBuilder.AddContent(1, " ");
            partyBuilder.AddContent(2, CandidateHelper.GetCandidateState(candidate.Race, candidate.Race.Election));
        }));
        builder.CloseComponent();

        builder.OpenComponent<IVG_Text>(19);
        builder.AddComponentParameter(20, "Typo", Typo.h4);
        builder.AddComponentParameter(21, "Align", Align.Center);
        builder.AddComponentParameter(22, "ChildContent", (RenderFragment)(titleBuilder => {
            titleBuilder.AddContent(0, _pageContent.Title.AsMarkupString());
            // Because sections report in asynchronously, the superscript can appear on a later
            // render than the title itself.
            if (_showDisclaimer) {
                titleBuilder.OpenElement(1, "sup");
                titleBuilder.AddContent(2, _disclaimerChar);
                titleBuilder.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<CascadingValue<Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel>>>(23);
        builder.AddComponentParameter(24, "Value", _candidateProfileSections);
        builder.AddComponentParameter(25, "Name", "CandidateProfileSections");
        builder.AddComponentParameter(26, "ChildContent", (RenderFragment)(sectionsBuilder => {
            sectionsBuilder.OpenComponent<MudContainer>(0);
            sectionsBuilder.AddComponentParameter(1, "MaxWidth", MaxWidth.Large);
            sectionsBuilder.AddComponentParameter(2, "ChildContent", (RenderFragment)(containerBuilder => {
                containerBuilder.OpenComponent<MudPaper>(0);
                containerBuilder.AddComponentParameter(1, "Class", "px-md-8 py-8 mud-width-full");
                containerBuilder.AddComponentParameter(2, "ChildContent", (RenderFragment)(paperBuilder => {
                    paperBuilder.OpenComponent<PreviewOverlay>(0);
                    paperBuilder.AddComponentParameter(1, "IsPreview", _isPreview);
                    paperBuilder.AddComponentParameter(2, "ChildContent", (RenderFragment)(overlayBuilder => {
                        overlayBuilder.OpenComponent<MudStack>(0);
                        overlayBuilder.AddComponentParameter(1, "Spacing", 8);
                        overlayBuilder.AddComponentParameter(2, "ChildContent", (RenderFragment)(stackBuilder => BuildSections(stackBuilder, candidateModel)));
                        overlayBuilder.CloseComponent();
                    }));
                    paperBuilder.CloseComponent();
                }));
                containerBuilder.CloseComponent();
            }));
            sectionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The rating card is optional and decided by DisplayRules; the selection banner and all seven
    /// sections are always added.
    /// </summary>
    private void BuildSections(RenderTreeBuilder builder, PublishedCandidateModel candidateModel) {
        if (DisplayRules.ShowRatingCard(candidateModel.Candidate)) {
            builder.OpenComponent<CandidateRatingCard>(0);
            builder.AddComponentParameter(1, "Flat", true);
            builder.AddComponentParameter(2, "Grade", candidateModel.Candidate.DisplayGrade);
            builder.AddComponentParameter(3, "ShowDisclaimer", _showDisclaimer);
            builder.AddComponentParameter(4, "DisplayJudicialRating", (bool?)candidateModel.Candidate.Race.DisplayJudicialRating);
            builder.CloseComponent();
        }

        builder.OpenComponent<CandidateProfileSectionSelectionBanner>(5);
        builder.CloseComponent();

        // Each call uses three sequence numbers (n, n+1, n+2), so bases spaced ten apart (10 to
        // 70) never collide with each other or with 0 to 5 above.
        void AddSection<TSection>(int sequence) where TSection : IComponent {
            builder.OpenComponent<TSection>(sequence);
            builder.AddComponentParameter(sequence + 1, "Request", Request);
            builder.AddComponentParameter(sequence + 2, "OnLoaded", new Action<CandidateProfileSectionModel>(OnChildComponentLoaded));
            builder.CloseComponent();
        }

        AddSection<CandidateProfileBiography>(10);
        AddSection<CandidateProfileScoreCards>(20);
        AddSection<CandidateProfileEndorsements>(30);
        AddSection<CandidateProfileContributions>(40);
        AddSection<CandidateProfileFinancialDocuments>(50);
        AddSection<CandidateProfileOtherInformation>(60);
        AddSection<CandidateProfileQuestionnaire>(70);
    }

    #endregion

    #region Init Functions

    /// <summary>
    /// Query-string keys are read before loading so route values take precedence. _isLoading stays
    /// true for the whole await so BuildPageBody shows the loading view, and it is cleared on both
    /// success and failure.
    /// </summary>
    protected override async Task OnInitializedAsync() {
        await base.OnInitializedAsync();
        CheckQueryStringParameters();

        // Get Data
        _isLoading = true;

        try {
            var response = await ApiContentService.GetContents<CandidateProfileContent>(new ContentRequest {
                ComponentK = nameof(CandidateProfileContent),
                CultureInfoK = AppState.MrCulture,
                ClearCache = AppStateProvider.ClearCache
            });

            _pageContent = response;
        } catch (Exception ex) {
            // A failed content load only flags the error, and BuildPageBody then shows the generic
            // error view in place of the profile.
            _hasError = true;
            Logger.LogError(ex, "An error occurred during initial load of articles");
        }

        _isLoading = false;
    }

    #endregion

    #region Params Set

    /// <summary>
    /// The guards run in a set order: the path check, then waiting for page content, then skipping
    /// a URI already handled. Only after all three does _key move, so a call made while content is
    /// still loading is not recorded as handled.
    /// </summary>
    protected override async Task OnParametersSetAsync() {
        await base.OnParametersSetAsync();

        var uri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);

        // Only run this if we're on /candidate/* pages
        if (!uri.AbsolutePath.ToLower().Contains("/candidate".ToLower())) {
            return;
        }

        // The sections are built from the page content: a parameter set that comes while the
        // content is still loading leaves the key alone for the one that follows the load.
        if (_pageContent == null) {
            return;
        }

        // Only rerender if the key has changed or is empty
        if (_key == uri.AbsoluteUri) {
            return;
        }

        _key = uri.AbsoluteUri;

        Logger.LogDebug($"URI [{uri}]");

        // Checks to see if we're on the Candidate Preview Page
        if (uri.AbsolutePath.ToLower().Contains("preview".ToLower())) {
            if (!PreviewHashValid() || !(ElecK < 10000)) {
                NavigationManager.NavigateTo("/home");
            } else {
                _isPreview = true;
            }
        } else if (ElecK > 10000) {
            NavigationManager.NavigateTo("/home");
        }

        if (_pageContent != null) {
            // Each new URI replaces the dictionary with fresh models whose flags are all false,
            // dropping whatever the sections reported for the previous candidate.
            _candidateProfileSections = GetProfileSections(_pageContent);
        }

        // Runs through InvokeAsync so the re-render is queued on the renderer's dispatcher.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Builds a pre-hash string from ElecK, CanK and the Email query value, choosing between two
    /// formats by whether the lowercased email contains a fixed domain. It compares that string's
    /// deterministic hash, as a decimal string, with the "p" query value. An int's ToString is
    /// never empty, so a missing "p" always fails.
    /// </summary>
    private bool PreviewHashValid() {
        var qsParameters = QueryHelpers.ParseQuery(NavigationManager.ToAbsoluteUri(NavigationManager.Uri).Query);
        var hash         = string.Empty;
        var email        = string.Empty;

        if (qsParameters.TryGetValue("p", out var hashValues)) {
            hash = hashValues.ToString();
        }

        if (qsParameters.TryGetValue("Email", out var emailValue)) {
            email = emailValue.ToString();
        }

        var prehashValue = email.ToLower().Contains("@tordevik.com")
                               ? $"Staff{ElecK}Preview{email}-today"
                               : $"E{ElecK}!{CanK}Preview-91112019";

        return prehashValue.GetDeterministicHashCode().ToString() == hash;
    }

    private void CheckQueryStringParameters() {
        //OnParametersSetAsync isn't firing a parameter changed event it's firing a render event.   This is breaking the logic.  Adding this parameter check to load the data on the first pass.
        //Update: must now be checking if the class variable has a value, otherwise it's overriding values passed in through the URL path instead of the query string.
        var qsParameters = QueryHelpers.ParseQuery(NavigationManager.ToAbsoluteUri(NavigationManager.Uri).Query);

        if (qsParameters.TryGetValue("eleck", out var elecKValues)) {
            // The ??= assignment keeps a value already bound from the route and only fills a key
            // the route left null.
            ElecK ??= elecKValues.ToString().SafeToInt();
        }

        if (qsParameters.TryGetValue("racek", out var raceKValues)) {
            RaceK ??= raceKValues.ToString().SafeToInt();
        }

        if (qsParameters.TryGetValue("cank", out var canKValues)) {
            CanK ??= canKValues.ToString().SafeToInt();
        }
    }

    #endregion

    #region Callbacks

    /// <summary>
    /// Called by every section when it finishes loading. The OR keeps the disclaimer on once any
    /// section asks for it, and later sections reporting false cannot clear it.
    /// </summary>
    private async void OnChildComponentLoaded(CandidateProfileSectionModel section) {
        _showDisclaimer = _showDisclaimer || section.ShowDisclaimer;
        await InvokeAsync(StateHasChanged);
    }

    #endregion

    #region Data Methods

    /// <summary>
    /// Unlike CheckQueryStringParameters, this assigns the query values directly, so a query key
    /// present here overrides a route value. The updated page keys are then copied into the shared
    /// request before the call.
    /// </summary>
    private async Task<PublishedCandidateModel> GetPublishedCandidates(GetCandidateRequest request) {
        var qsParameters = QueryHelpers.ParseQuery(NavigationManager.ToAbsoluteUri(NavigationManager.Uri).Query);

        if (qsParameters.TryGetValue("elecK", out var elecKValues)) {
            ElecK = elecKValues.ToString().SafeToInt();
        }

        if (qsParameters.TryGetValue("raceK", out var raceKValues)) {
            RaceK = raceKValues.ToString().SafeToInt();
        }

        if (qsParameters.TryGetValue("canK", out var canKValues)) {
            CanK = canKValues.ToString().SafeToInt();
        }

        if (qsParameters.TryGetValue("resetcache", out var resetCache)) {
            // Trimmed and lowercased, so " YES " or "1" sets ClearCache to true; any other value
            // sets it to false. If the key is absent, the request keeps its current ClearCache.
            var shouldReset = resetCache.ToString().ToLower().Trim() == "1" || resetCache.ToString().ToLower().Trim() == "yes";
            request.ClearCache = shouldReset;
        }

        request.CanK           = CanK;
        request.RaceK          = RaceK;
        request.ElecK          = ElecK;
        // Joins to the comma-separated list
        // "PartyKNavigation,CanUrlTypeFRs.UrlTypeKNavigation,RaceF.ElecKNavigation,RaceF.OfficeTypeKNavigation".
        request.IncludeProperties = new StringBuilder()
                                   .AppendJoin(',', "PartyKNavigation", "CanUrlTypeFRs.UrlTypeKNavigation", "RaceF.ElecKNavigation",
                                               "RaceF.OfficeTypeKNavigation").ToString();

        request.CultureInfoK = AppState.MrCulture;
        var model = await ApiElectionService.GetPublishedCandidates(request);
        // Only the first candidate is used; an empty result gives null.
        return model.FirstOrDefault();
    }

    #endregion

    /// <summary>
    /// Adds one entry per section type with its localized heading and every status flag false.
    /// Dictionary.Add would throw on a repeated type, so each type appears once.
    /// </summary>
    private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel> GetProfileSections(CandidateProfileContent pageContent) {
        var list = new Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel>();

        void AddSection(CandidateProfileSectionTypes type, string text) {
            list.Add(type, new CandidateProfileSectionModel {
                Id = type,
                Text = text,
                ShowDisclaimer = false,
                HasData = false,
                HasError = false,
                HasReturned = false
            });
        }

        AddSection(CandidateProfileSectionTypes.Biography, pageContent.Biography);
        AddSection(CandidateProfileSectionTypes.Scorecards, pageContent.Scorecards);
        AddSection(CandidateProfileSectionTypes.Endorsements, pageContent.Endorsements);
        AddSection(CandidateProfileSectionTypes.Contributions, pageContent.SelectedContributions);
        AddSection(CandidateProfileSectionTypes.FinancialDocuments, pageContent.FinancialSourceDocuments);
        AddSection(CandidateProfileSectionTypes.OtherInformation, pageContent.OtherInformation);
        AddSection(CandidateProfileSectionTypes.Questionnaire, pageContent.Questionnaire);

        return list;
    }
}
