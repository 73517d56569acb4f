/*
 * Loads a candidate's contribution records and renders them as a profile section, split into
 * Conservative and Liberal groups with given and received lists. BuildRenderTree hands the Request
 * and FetchCandidateData to a generic Fetch component, which shows BuildLoadingView while waiting,
 * then BuildOkView with the result or BuildEmptyView. FetchCandidateData also updates the shared
 * Contributions section model from the cascaded dictionary and reports it to the parent through
 * OnLoaded. The parent must cascade both the content labels and that dictionary before the fetch
 * runs.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Election;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile;

public class CandidateProfileContributions : IVG_ComponentBase
{
    [Parameter]
    public GetCandidateRequest Request { get; set; } = new();

    #region Cascading Properties
    /// <summary>
    /// Label texts for headings and titles; BuildOkView and BuildSectionContent read them without a
    /// null check, so a cascaded value must exist once data renders.
    /// </summary>
    [CascadingParameter]
    private CandidateProfileContent _content { get; set; }

    /// <summary>
    /// Section status models shared with the parent; FetchCandidateData requires a Contributions
    /// entry here, because the dictionary indexer throws if the key is absent.
    /// </summary>
    [CascadingParameter(Name = "CandidateProfileSections")]
    private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel> _candidateProfileSections { get; set; }
    #endregion

    /// <summary>
    /// Guard for the one-shot fetch. It starts at -1 and FetchCandidateData sets it to 3. Any later
    /// call for the same Request then returns null without calling the service again.
    /// </summary>
    private int _key = -1;

    /// <summary>
    /// Request last fetched, matched by reference, so a new Request object with equal values still
    /// triggers a fresh fetch.
    /// </summary>
    private GetCandidateRequest _fetchedRequest;

    /// <summary>
    /// Called after each real fetch attempt, success or failure, with the updated section model;
    /// not called when FetchCandidateData exits early.
    /// </summary>
    [Parameter]
    public Action<CandidateProfileSectionModel> OnLoaded { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Adapts BuildOkView to the RenderFragment<T> shape Fetch expects, so each result model
        // renders through the same builder.
        RenderFragment<CandidateProfileContributionModel> okView = model => okBuilder => BuildOkView(okBuilder, model);

        builder.OpenComponent<Fetch<CandidateProfileContributionModel, GetCandidateRequest>>(0);
        builder.AddComponentParameter(1, "Args", Request);
        builder.AddComponentParameter(2, "FetchFunc", new Func<GetCandidateRequest, Task<CandidateProfileContributionModel>>(FetchCandidateData));
        builder.AddAttribute(3, "OkView", okView);
        // Sequence numbers 52 and 63 leave 4–51 for BuildOkView and its content and 53–65 for the
        // loading and empty views, keeping every number in this component unique for render
        // diffing.
        builder.AddAttribute(52, "LoadingView", (RenderFragment)BuildLoadingView);
        builder.AddAttribute(63, "EmptyView", (RenderFragment)BuildEmptyView);
        // Keying on the Request instance makes Blazor discard and recreate Fetch when a new
        // Request object arrives, so the data loads again for it.
        builder.SetKey(Request);
        builder.CloseComponent();
    }

    private void BuildOkView(RenderTreeBuilder builder, CandidateProfileContributionModel model)
    {
        // A null model or one without gifts renders nothing, not even the anchor div, so the
        // section disappears from the page.
        if (!(model?.HaveGifts ?? false))
        {
            return;
        }

        builder.OpenElement(4, "div");
        // Section type used as the element id, presumably so in-page navigation can jump to this
        // section.
        builder.AddAttribute(5, "id", CandidateProfileSectionTypes.Contributions);
        builder.OpenComponent<CandidateProfileSection>(6);
        builder.AddComponentParameter(7, "Title", _content.SelectedContributions);
        builder.AddComponentParameter(8, "BackToTop", _content.BackToTop);
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(sectionBuilder => BuildSectionContent(sectionBuilder, model)));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void BuildSectionContent(RenderTreeBuilder builder, CandidateProfileContributionModel model)
    {
        // Each party block shows if either direction has entries; with DonFrCons = 0 and DonToCons
        // = 4 both sub-lists render, the given list with Count 0.
        if (model.DonFrCons > 0 || model.DonToCons > 0)
        {
            builder.OpenComponent<CandidateProfileHeadingLevel2>(10);
            builder.AddComponentParameter(11, "Text", _content.Conservative);
            builder.CloseComponent();

            builder.OpenElement(12, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel3>(13);
            builder.AddComponentParameter(14, "Text", _content.GivenByCandidate);
            builder.AddComponentParameter(15, "Count", (int?)model.DonFrCons);
            builder.CloseComponent();
            // Whitespace between the heading and the list, as in the markup layout.
            builder.AddMarkupContent(16, "\r\n\r\n                            ");
            builder.OpenComponent<CandidateProfileList>(17);
            builder.AddComponentParameter(18, "People", model.DonFrConsDet);
            builder.AddComponentParameter(19, "Count", model.DonFrCons);
            builder.AddComponentParameter(20, "DialogTitle", _content.GivenByCandidate);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(21, "\r\n                        ");

            builder.OpenElement(22, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel3>(23);
            builder.AddComponentParameter(24, "Text", _content.ReceivedByCandidate);
            builder.AddComponentParameter(25, "Count", (int?)model.DonToCons);
            builder.CloseComponent();
            builder.AddMarkupContent(26, "\r\n\r\n                            ");
            builder.OpenComponent<CandidateProfileList>(27);
            builder.AddComponentParameter(28, "People", model.DonToConsDet);
            builder.AddComponentParameter(29, "Count", model.DonToCons);
            builder.AddComponentParameter(30, "DialogTitle", _content.ReceivedByCandidate);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The line break is emitted even when neither party block appears.
        builder.AddMarkupContent(31, "<br>");

        if (model.DonFrLib > 0 || model.DonToLib > 0)
        {
            builder.OpenComponent<CandidateProfileHeadingLevel2>(32);
            builder.AddComponentParameter(33, "Text", _content.Liberal);
            builder.CloseComponent();

            builder.OpenElement(34, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel3>(35);
            builder.AddComponentParameter(36, "Text", _content.GivenByCandidate);
            builder.AddComponentParameter(37, "Count", (int?)model.DonFrLib);
            builder.CloseComponent();
            builder.AddMarkupContent(38, "\r\n\r\n                            ");
            builder.OpenComponent<CandidateProfileList>(39);
            builder.AddComponentParameter(40, "People", model.DonFrLibDet);
            builder.AddComponentParameter(41, "Count", model.DonFrLib);
            builder.AddComponentParameter(42, "DialogTitle", _content.GivenByCandidate);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(43, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel3>(44);
            builder.AddComponentParameter(45, "Text", _content.ReceivedByCandidate);
            builder.AddComponentParameter(46, "Count", (int?)model.DonToLib);
            builder.CloseComponent();
            builder.AddMarkupContent(47, "\r\n\r\n                            ");
            builder.OpenComponent<CandidateProfileList>(48);
            builder.AddComponentParameter(49, "People", model.DonToLibDet);
            builder.AddComponentParameter(50, "Count", model.DonToLib);
            builder.AddComponentParameter(51, "DialogTitle", _content.ReceivedByCandidate);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }

    private void BuildLoadingView(RenderTreeBuilder builder)
    {
        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "mud-background-gray");
        builder.OpenComponent<MudStack>(55);
        builder.AddComponentParameter(56, "style", "height: 500px");
        builder.AddComponentParameter(57, "AlignItems", (AlignItems?)AlignItems.Center);
        builder.AddComponentParameter(58, "Justify", (Justify?)Justify.Center);
        builder.AddAttribute(59, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<MudProgressCircular>(60);
            stackBuilder.AddComponentParameter(61, "Color", Color.Primary);
            stackBuilder.AddComponentParameter(62, "Indeterminate", true);
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void BuildEmptyView(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DefaultEmptyView>(64);
        builder.AddComponentParameter(65, "Text", "");
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs one service call per Request, records the outcome on the shared Contributions section,
    /// notifies the parent and returns the first record only if it has gifts, else null.
    /// </summary>
    private async Task<CandidateProfileContributionModel> FetchCandidateData(GetCandidateRequest request)
    {
        // Safeguard's
        if (_candidateProfileSections == null)
        {
            // Without the cascaded sections nothing is fetched and OnLoaded is not raised.
            return null;
        }

        // Key has been fetched, just return (Don't want an infinite loop on failure)
        if (_key == 3 && ReferenceEquals(request, _fetchedRequest))
        {
            // Also keeps a repeat call from raising OnLoaded a second time.
            return null;
        }

        // Mark key as resolved
        _key = 3;
        _fetchedRequest = request;


        CandidateProfileContributionModel response = null;
        CandidateProfileSectionModel section = _candidateProfileSections[CandidateProfileSectionTypes.Contributions];
        // Set before the call so the parent sees the section as answered even when the call
        // throws.
        section.HasReturned = true;

        try
        {
            // Only the first record of the result is used; an empty result yields null.
            response = (await ApiElectionService
                .GetCandidateProfileContributionAsync(request))
                .FirstOrDefault();


            if (response?.HaveGifts ?? false)
            {
                section.HasData = true;
            }
            else
            {
                // A record without gifts is dropped so Fetch receives null, the same as no data.
                response = null;
            }
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Exception fetching the Contribution data.");

            // response stays null here, and HasData stays unset.
            section.HasError = true;
        }

        // Runs after both success and failure, so the parent can update its section state either
        // way.
        OnLoaded?.Invoke(section);

        return response;
    }
}
