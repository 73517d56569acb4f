/*
 * Two rendering components used inside ArticlePage. ArticleContents places the article body for
 * AppState.MrCulture inside a div with class ivg-article-body. ArticleDonationBanner lays out a
 * lead line, a bold call to action and a filled button linking to /give on a gray, centered stack.
 * All text, whether from the article or from the page contents, passes through AsMarkupString
 * before being added, rather than going in as a plain string.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterInsights.ArticlePage;

public class ArticleContents : IVG_ComponentBase
{
    [Parameter] public required ArticleModel Article { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "ivg-article-body");
        // Article is required, so this renders the article that Fetch returned in ArticlePage. The
        // body text is chosen by AppState.MrCulture on each render.
        __builder.AddContent(2, Article.Contents(AppState.MrCulture).AsMarkupString());
        __builder.CloseElement();
    }
}

/// <summary>
/// The "" initializers are replaced by whatever ArticlePage passes, including null when its page
/// texts are null.
/// </summary>
public class ArticleDonationBanner : ComponentBase
{
    [Parameter] public required string LeadText        { get; set; } = "";
    [Parameter] public required string CallToActionText { get; set; } = "";
    [Parameter] public required string ButtonText { get; set; } = "";
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudStack>(0);
        __builder.AddComponentParameter(1, "Class", "mud-background-gray py-8 px-12");
        __builder.AddComponentParameter(2, "AlignItems", (AlignItems?)AlignItems.Center);
        __builder.AddComponentParameter(3, "Spacing", 4);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<MudText>(5);
            stackBuilder.AddComponentParameter(6, "Typo", Typo.body1);
            stackBuilder.AddComponentParameter(7, "Align", Align.Center);
            stackBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(9, LeadText.AsMarkupString());
            }));
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<MudText>(11);
            stackBuilder.AddComponentParameter(12, "Typo", Typo.body1);
            stackBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.OpenElement(14, "strong");
                // The call-to-action text is wrapped in a strong element inside the MudText, so it
                // shows bold, unlike the lead line.
                textBuilder.AddContent(15, CallToActionText.AsMarkupString());
                textBuilder.CloseElement();
            }));
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<MudButton>(17);
            // The button's target is the fixed /give route; only its label comes from ButtonText.
            stackBuilder.AddComponentParameter(18, "Href", "/give");
            stackBuilder.AddComponentParameter(19, "Variant", Variant.Filled);
            stackBuilder.AddComponentParameter(20, "Color", Color.Error);
            stackBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(22, ButtonText.AsMarkupString());
            }));
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
