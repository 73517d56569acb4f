/*
 * Renders a candidate's background as five titled sections: education, work or military service,
 * affiliations, offices held and offices sought. BuildRenderTree hands a Fetch component the
 * Request and GetCandidateDataBackground as its loader, plus three views for loaded, loading and
 * empty states. The loaded view calls AddSection once per section, and each call renders its text
 * through BuildSectionContent. Section titles and placeholder texts come from the cascaded
 * _content, so that value must be present before any section renders.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Utilities;
using IVG.Data.Libs.Extensions;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile;

public class CandidateProfileBackground : IVG_ComponentBase
{
    /// <summary>
    /// Every use below dereferences this with the null-forgiving operator, so rendering a section
    /// throws if no CandidateProfileContent is cascaded.
    /// </summary>
    [CascadingParameter] private CandidateProfileContent? _content { get; set; }

    /// <summary>
    /// The service returns a sequence; FirstOrDefault keeps only its first record and yields null
    /// when the sequence is empty.
    /// </summary>
    async Task<CandidateProfileBackgroundModel?> GetCandidateDataBackground(GetCandidateRequest request)
    {
        return (await ApiElectionService.GetCandidateProfileBackgroundAsync(request))
            .FirstOrDefault();
    }

    [Parameter] public GetCandidateRequest Request { get; set; } = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Fetch gets the arguments, the loader and the three views, and decides which view to
        // show.
        builder.OpenComponent<Fetch<CandidateProfileBackgroundModel, GetCandidateRequest>>(0);
        builder.AddComponentParameter(1, "Args", Request);
        builder.AddComponentParameter(2, "FetchFunc",
            new Func<GetCandidateRequest, Task<CandidateProfileBackgroundModel?>>(GetCandidateDataBackground));
        // Adapts the template to BuildOkView so each loaded model is passed on as fetchContext.
        builder.AddAttribute(3, "OkView",
            (RenderFragment<CandidateProfileBackgroundModel>)(fetchContext => okBuilder => BuildOkView(okBuilder, fetchContext)));
        builder.AddAttribute(4, "LoadingView", (RenderFragment)BuildLoadingView);
        builder.AddAttribute(5, "EmptyView", (RenderFragment)BuildEmptyView);
        // Keying on the Request instance makes Blazor discard and recreate Fetch when a different
        // request object arrives, instead of reusing the old instance and its state.
        builder.SetKey(Request);
        builder.CloseComponent();
    }

    private void BuildOkView(RenderTreeBuilder builder, CandidateProfileBackgroundModel? fetchContext)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Spacing", 7);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            // The last argument is the parts count passed on to SplitIntoParts for that section,
            // e.g. 4 for education and 2 for affiliations.
            AddSection(stackBuilder, 3, _content!.Education, fetchContext, model => model.BgEduc, 4);
            // Whitespace markup between sections mirrors the spacing a Razor template would emit.
            stackBuilder.AddMarkupContent(4, "\r\n            ");
            AddSection(stackBuilder, 5, _content!.WorkMilitary, fetchContext, model => model.BgVocation, 3);
            stackBuilder.AddMarkupContent(6, "\r\n            ");
            AddSection(stackBuilder, 7, _content!.Affiliations, fetchContext, model => model.BgAffilOrgs, 2);
            stackBuilder.AddMarkupContent(8, "\r\n            ");
            AddSection(stackBuilder, 9, _content!.OfficeHeld, fetchContext, model => model.BgPolHeld, 2);
            stackBuilder.AddMarkupContent(10, "\r\n            ");
            AddSection(stackBuilder, 11, _content!.OfficeSought, fetchContext, model => model.BgPolSought, 2);
        }));
        builder.CloseComponent();
    }

    private void AddSection(RenderTreeBuilder builder, int sequence, string title,
        CandidateProfileBackgroundModel? fetchContext, Func<CandidateProfileBackgroundModel, string?> selector, int parts)
    {
        // The region gives each section its own sequence-number scope, so every AddSection call
        // can reuse 0 to 3 inside without clashing with the outer numbers 3 to 11.
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(2, "Spacing", 1);
        builder.AddAttribute(3, "ChildContent",
            (RenderFragment)(sectionBuilder => BuildSectionContent(sectionBuilder, title, fetchContext, selector, parts)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void BuildSectionContent(RenderTreeBuilder builder, string title,
        CandidateProfileBackgroundModel? fetchContext, Func<CandidateProfileBackgroundModel, string?> selector, int parts)
    {
        builder.OpenComponent<PageHeadingBanner>(0);
        builder.AddComponentParameter(1, "Title", title.ToUpper());
        builder.AddComponentParameter(2, "TitleTypography", Typo.body1);
        builder.AddComponentParameter(3, "TitleClass", "text-bold");
        builder.CloseComponent();

        // The heading is always rendered; when there is no model or the selected text is null or
        // empty, a single CandidateDidNotProvide line replaces the content. The early return keeps
        // the selector from running on a null model.
        if (fetchContext is null || selector(fetchContext).IsNullOrEmpty())
        {
            builder.OpenComponent<IVG_Text>(4);
            builder.AddComponentParameter(5, "Align", Align.Center);
            builder.AddAttribute(6, "ChildContent",
                (RenderFragment)(textBuilder => textBuilder.AddContent(7, _content!.CandidateDidNotProvide.AsMarkupString())));
            builder.CloseComponent();
            return;
        }

        // The selected text is split with a newline separator and run through NotProvided with the
        // NotAvailable and CandidateDidNotProvide texts; each resulting item becomes its own
        // centered line.
        foreach (var item in selector(fetchContext).SplitIntoParts(parts, null, '\n', -1)
                     .NotProvided(false, _content!.NotAvailable, _content.CandidateDidNotProvide))
        {
            builder.OpenComponent<IVG_Text>(8);
            builder.AddComponentParameter(9, "Align", Align.Center);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(11, item)));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Shows an indeterminate primary spinner centered in a 500px-high stack on a gray background
    /// while the fetch is pending.
    /// </summary>
    private void BuildLoadingView(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mud-background-gray");
        builder.OpenComponent<MudStack>(2);
        builder.AddComponentParameter(3, "style", "height: 500px");
        builder.AddComponentParameter(4, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(5, "Justify", Justify.Center);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<MudProgressCircular>(7);
            stackBuilder.AddComponentParameter(8, "Color", Color.Primary);
            stackBuilder.AddComponentParameter(9, "Indeterminate", true);
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Passes an empty string as the text, so the empty view carries no message.
    /// </summary>
    private void BuildEmptyView(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DefaultEmptyView>(0);
        builder.AddComponentParameter(1, "Text", "");
        builder.CloseComponent();
    }
}
