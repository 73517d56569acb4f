/*
 * Loads a candidate's endorsement records and renders them as a profile section with Conservative,
 * Liberal, Other and reported-by-candidate lists plus an optional disclaimer. BuildRenderTree
 * passes the Request and FetchCandidateData to a generic Fetch component, which shows
 * BuildLoadingView while waiting and BuildOkView or BuildEmptyView afterwards. FetchCandidateData
 * marks the shared Endorsements section model with its outcome, including the disclaimer flag,
 * then reports it to the parent through OnLoaded. ShowDisclaimer is the single rule for the
 * disclaimer, used both when fetching and when rendering.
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

public class CandidateProfileEndorsements : IVG_ComponentBase
{
    [Parameter]
    public GetCandidateRequest Request { get; set; } = new();

    #region Cascading Properties
    /// <summary>
    /// Label texts used without a null check while rendering data, so the parent must cascade this
    /// value.
    /// </summary>
    [CascadingParameter]
    private CandidateProfileContent _content { get; set; }

    /// <summary>
    /// Section status models shared with the parent; an Endorsements entry is required, since the
    /// dictionary indexer throws when the key is absent.
    /// </summary>
    [CascadingParameter(Name = "CandidateProfileSections")]
    private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel> _candidateProfileSections { get; set; }
    #endregion

    /// <summary>
    /// Guard for the one-shot fetch. It starts at -1 and FetchCandidateData sets it to 2. Any later
    /// call with the same Request then returns null without calling the service again.
    /// </summary>
    private int _key = -1;

    /// <summary>
    /// Compared by reference with the incoming Request; a different object with the same values is
    /// fetched again.
    /// </summary>
    private GetCandidateRequest _fetchedRequest;

    /// <summary>
    /// Raised after each real fetch attempt with the updated Endorsements section model; early
    /// exits in FetchCandidateData skip it.
    /// </summary>
    [Parameter]
    public Action<CandidateProfileSectionModel> OnLoaded { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Wraps BuildOkView as the RenderFragment<T> that Fetch calls with its result.
        RenderFragment<CandidateProfileEndorsementModel> okView = model => okBuilder => BuildOkView(okBuilder, model);

        builder.OpenComponent<Fetch<CandidateProfileEndorsementModel, GetCandidateRequest>>(0);
        builder.AddComponentParameter(1, "Args", Request);
        builder.AddComponentParameter(2, "FetchFunc", new Func<GetCandidateRequest, Task<CandidateProfileEndorsementModel>>(FetchCandidateData));
        builder.AddAttribute(3, "OkView", okView);
        // Sequence numbers jump to 52 and 63 because 4–51 belong to BuildOkView and its content,
        // and 53–65 to the loading and empty views, keeping them all unique.
        builder.AddAttribute(52, "LoadingView", (RenderFragment)BuildLoadingView);
        builder.AddAttribute(63, "EmptyView", (RenderFragment)BuildEmptyView);
        // A new Request instance gives the Fetch component a new key, so Blazor recreates it and
        // the data is loaded again.
        builder.SetKey(Request);
        builder.CloseComponent();
    }

    private void BuildOkView(RenderTreeBuilder builder, CandidateProfileEndorsementModel model)
    {
        // Null or endorsement-free models produce no markup, so the whole section, anchor
        // included, is absent.
        if (!(model?.HaveEndorsements ?? false))
        {
            return;
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "id", CandidateProfileSectionTypes.Endorsements);
        builder.OpenComponent<CandidateProfileSection>(6);
        builder.AddComponentParameter(7, "Title", _content.Endorsements);
        builder.AddComponentParameter(8, "BackToTop", _content.BackToTop);
        // The same flag is passed to the section and tested again inside it for the banner.
        builder.AddComponentParameter(9, "ShowDisclaimer", ShowDisclaimer(model));
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<MudStack>(11);
            // Spacing between the disclaimer and each category block in the stack.
            sectionBuilder.AddComponentParameter(12, "Spacing", 6);
            sectionBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(stackBuilder => BuildSectionContent(stackBuilder, model)));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void BuildSectionContent(RenderTreeBuilder builder, CandidateProfileEndorsementModel model)
    {
        // The banner sits first in the stack, above every category.
        if (ShowDisclaimer(model))
        {
            builder.OpenComponent<DisclaimerBanner>(14);
            builder.AddComponentParameter(15, "Text", _content.DisclaimerEndorsements);
            builder.CloseComponent();
        }

        // Each category is checked on its own; with EndorseConsCount = 0 and EndorseLibCount = 2
        // only the Liberal block renders, its heading showing 2.
        if (model.EndorseConsCount > 0)
        {
            builder.OpenElement(16, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel2>(17);
            builder.AddComponentParameter(18, "Text", _content.Conservative);
            builder.AddComponentParameter(19, "Count", (int?)model.EndorseConsCount);
            builder.CloseComponent();
            // Whitespace between heading and list, as in the markup layout.
            builder.AddMarkupContent(20, "\r\n\r\n                                ");
            builder.OpenComponent<CandidateProfileList>(21);
            builder.AddComponentParameter(22, "People", model.EndorseCons);
            builder.AddComponentParameter(23, "Count", model.EndorseConsCount);
            builder.AddComponentParameter(24, "DialogTitle", _content.Conservative);
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (model.EndorseLibCount > 0)
        {
            builder.OpenElement(25, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel2>(26);
            builder.AddComponentParameter(27, "Text", _content.Liberal);
            builder.AddComponentParameter(28, "Count", (int?)model.EndorseLibCount);
            builder.CloseComponent();
            builder.AddMarkupContent(29, "\r\n\r\n                                ");
            builder.OpenComponent<CandidateProfileList>(30);
            builder.AddComponentParameter(31, "People", model.EndorseLib);
            builder.AddComponentParameter(32, "Count", model.EndorseLibCount);
            builder.AddComponentParameter(33, "DialogTitle", _content.Liberal);
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (model.EndorseOtherCount > 0)
        {
            builder.OpenElement(34, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel2>(35);
            builder.AddComponentParameter(36, "Text", _content.Other);
            builder.AddComponentParameter(37, "Count", (int?)model.EndorseOtherCount);
            builder.CloseComponent();
            builder.AddMarkupContent(38, "\r\n\r\n                                ");
            builder.OpenComponent<CandidateProfileList>(39);
            builder.AddComponentParameter(40, "People", model.EndorseOther);
            builder.AddComponentParameter(41, "Count", model.EndorseOtherCount);
            builder.AddComponentParameter(42, "DialogTitle", _content.Other);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // This block uses the reported-by-candidate label both as heading and as the list dialog
        // title.
        if (model.EndorseFrCanCount > 0)
        {
            builder.OpenElement(43, "div");
            builder.OpenComponent<CandidateProfileHeadingLevel2>(44);
            builder.AddComponentParameter(45, "Text", _content.ReportedByCandidate);
            builder.AddComponentParameter(46, "Count", (int?)model.EndorseFrCanCount);
            builder.CloseComponent();
            builder.AddMarkupContent(47, "\r\n\r\n                                ");
            builder.OpenComponent<CandidateProfileList>(48);
            builder.AddComponentParameter(49, "People", model.EndorseFrCan);
            builder.AddComponentParameter(50, "Count", model.EndorseFrCanCount);
            builder.AddComponentParameter(51, "DialogTitle", _content.ReportedByCandidate);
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
    /// Null-safe: a null model or a null flag both give false.
    /// </summary>
    private bool ShowDisclaimer(CandidateProfileEndorsementModel candidateData)
    {
        return candidateData?.ShowEndorDisclaimer ?? false;
    }

    /// <summary>
    /// Makes one service call per Request, records the outcome on the shared Endorsements section,
    /// notifies the parent, and returns the first record only if it has endorsements, else null.
    /// </summary>
    private async Task<CandidateProfileEndorsementModel> FetchCandidateData(GetCandidateRequest request)
    {
        // Safeguard's
        if (_candidateProfileSections == null)
        {
            // Without the cascaded sections the method fetches nothing and does not raise
            // OnLoaded.
            return null;
        }

        // Key has been fetched, just return (Don't want an infinite loop on failure)
        if (_key == 2 && ReferenceEquals(_fetchedRequest, request))
        {
            // A repeated call for the same object also skips OnLoaded, so the parent is notified
            // once per Request.
            return null;
        }

        // Mark key as resolved
        _key = 2;
        _fetchedRequest = request;


        CandidateProfileEndorsementModel response = null;
        CandidateProfileSectionModel section = _candidateProfileSections[CandidateProfileSectionTypes.Endorsements];
        // Set before the call, so the section counts as answered even if the call throws.
        section.HasReturned = true;

        try
        {
            // Only the first returned record is used; an empty result leaves response null.
            response = (await ApiElectionService
                .GetCandidateProfileEndorsementAsync(request))
                .FirstOrDefault();


            if (response?.HaveEndorsements ?? false)
            {
                section.HasData = true;
                // Copies the disclaimer flag to the section so the parent can read it without the
                // model.
                section.ShowDisclaimer = ShowDisclaimer(response);
            }
            else
            {
                // A record without endorsements is discarded so Fetch gets null, as with no data.
                response = null;
            }
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Exception fetching the Endorsement data.");

            // HasData and ShowDisclaimer stay unset, and null is returned.
            section.HasError = true;
        }

        // Raised on both success and failure paths after the section flags are set.
        OnLoaded?.Invoke(section);

        return response;
    }
}
