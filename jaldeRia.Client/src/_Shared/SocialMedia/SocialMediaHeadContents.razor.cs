/*
 * Renders the page title, keywords, description and canonical link, followed by the Open Graph and
 * Twitter meta components, from a share model chosen for the current route. On initialization it
 * reads an optional resetcache query flag and picks the first injected maker whose route list
 * contains the current route template, then awaits that maker's model. If an exception is thrown,
 * it is logged and the default model is used instead. Rendering depends on that model, so no tags
 * are output until initialization has stored it.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.WebUtilities;

namespace jaldeRia.Client.Components._Shared.SocialMedia;

public class SocialMediaHeadContent : ComponentBase
{
    [Inject] private ILogger<SocialMediaContentModel> Logger { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;
    [Parameter] public required RouteData RouteData { get; set; }
    [Parameter] public required string CultureInfoK { get; set; }
    /// <summary>
    /// Every registered maker is injected. Because FirstOrDefault is used below, registration order
    /// decides which maker wins when two list the same template.
    /// </summary>
    [Inject] public required IEnumerable<IVoterSiteSocialMediaContentModelMaker> ModelMakers { get; set; }

    private SocialMediaContentModel? _contentModel;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Blazor renders once when OnInitializedAsync first yields, before the model exists. This
        // guard keeps that pass empty, and the render after initialization completes outputs the
        // tags.
        if (_contentModel == null)
        {
            return;
        }

        var canonicalUrl = "https://tordevik.com/" + NavigationManager.ToBaseRelativePath(NavigationManager.Uri);

        // Sequence numbers are fixed literals for each call site so Blazor's diff can match frames
        // between renders; a new element needs its own increasing numbers.
        builder.OpenElement(0, "title");
        builder.AddContent(1, _contentModel.Title);
        builder.CloseElement();
        builder.AddMarkupContent(2, "\r\n    ");

        builder.OpenElement(3, "meta");
        builder.AddAttribute(4, "name", "keywords");
        builder.AddAttribute(5, "content", _contentModel.Keywords);
        builder.CloseElement();
        builder.AddMarkupContent(6, "\r\n    ");

        builder.OpenElement(7, "meta");
        builder.AddAttribute(8, "name", "description");
        builder.AddAttribute(9, "content", _contentModel.Description);
        builder.CloseElement();

        builder.OpenElement(10, "link");
        builder.AddAttribute(11, "rel", "canonical");
        builder.AddAttribute(12, "href", canonicalUrl);
        builder.CloseElement();

        builder.OpenComponent<FacebookHeadContents>(13);
        builder.AddComponentParameter(14, nameof(FacebookHeadContents.URL), NavigationManager.Uri);
        builder.AddComponentParameter(15, nameof(FacebookHeadContents.Title), _contentModel.Title);
        builder.AddComponentParameter(16, nameof(FacebookHeadContents.Description), _contentModel.Description);
        builder.AddComponentParameter(17, nameof(FacebookHeadContents.Image), _contentModel.Image);
        builder.AddComponentParameter(18, nameof(FacebookHeadContents.ImageAlt), _contentModel.ImageAlt);
        builder.AddComponentParameter(19, nameof(FacebookHeadContents.ImageHeight), _contentModel.ImageHeight);
        builder.AddComponentParameter(20, nameof(FacebookHeadContents.ImageWidth), _contentModel.ImageWidth);
        builder.AddComponentParameter(21, nameof(FacebookHeadContents.UpdatedTime), (DateTime?)_contentModel.UpdatedTime);
        builder.CloseComponent();

        // The Twitter title comes from TwitterText rather than Title, so the two platforms can
        // show different headlines.
        builder.OpenComponent<TwitterHeadContent>(22);
        builder.AddComponentParameter(23, nameof(TwitterHeadContent.Title), _contentModel.TwitterText);
        builder.AddComponentParameter(24, nameof(TwitterHeadContent.Description), _contentModel.Description);
        builder.AddComponentParameter(25, nameof(TwitterHeadContent.Image), _contentModel.Image);
        builder.AddComponentParameter(26, nameof(TwitterHeadContent.ImageAlt), _contentModel.ImageAlt);
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        var queryStringParams = QueryHelpers.ParseQuery(NavigationManager.ToAbsoluteUri(NavigationManager.Uri).Query);
        var resetCache = false;
        // Matching is trimmed and ignores case: " YES " or "1" turns resetting on, while "true" or
        // any other value leaves it off.
        if (queryStringParams.TryGetValue("resetcache", out var resetCacheStr))
        {
            resetCache = resetCacheStr.ToString().ToLower().Trim() == "1" ||
                         resetCacheStr.ToString().ToLower().Trim() == "yes";
        }

        try
        {
            // Templates are compared by exact, case-sensitive string equality with
            // RouteData.Template. A route that no maker lists falls back to the default maker.
            _contentModel = await (ModelMakers.FirstOrDefault(model => model.PageRoutes.Any(r => r == RouteData.Template))
                                   ?? new DefaultSocialMediaContentModelMaker())
                .MakeModel(RouteData, CultureInfoK, resetCache);
        }
        catch (Exception e)
        {
            Logger.LogError(e,
                "An error occurred while creating the social media content with route data {@routeData} and culture: {@cultureInfoK}",
                RouteData, CultureInfoK);
            // The fallback is built directly and returns a constant model, so this retry does not
            // repeat the call that failed.
            _contentModel = await new DefaultSocialMediaContentModelMaker()
                .MakeModel(RouteData, CultureInfoK, resetCache);
        }
    }

    
}
