/*
 * Renders the privacy policy page at "/privacy". It sets the browser title and logs the visit
 * against `WebPage.PrivacyPolicy`. It then uses `FetchContent` to load a `PrivacyPolicyContents`
 * record under the key `PrivacyPolicyContents.Id`. Once the record loads, the `OkView` template
 * draws it as a heading banner followed by the body, inside an extra-large MUD container. No
 * `LoadingView` is passed here, so whatever `FetchContent` shows by default appears while the
 * record loads.
 */
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.AboutUs.PrivacyPolicy;

[Route("/privacy")]
public class PrivacyPolicyPage : IVG_ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "iVG - Privacy Policy")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<LogVisit>(4);
        builder.AddComponentParameter(5, "WebPageK", WebPage.PrivacyPolicy);
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n\r\n");

        builder.OpenComponent<FetchContent<PrivacyPolicyContents>>(7);
        builder.AddComponentParameter(8, "ComponentK", PrivacyPolicyContents.Id);
        // `contentsContext` is the loaded record. The null-conditional reads below pass a null
        // title, or an empty body, when `FetchContent` hands the template null.
        builder.AddAttribute(9, "OkView", (RenderFragment<PrivacyPolicyContents>)(contentsContext => content =>
        {
            content.OpenComponent<MudContainer>(10);
            // "reset-default" is the same class used on the become-panelist page container, and
            // "my-8" adds vertical margin.
            content.AddComponentParameter(11, "Class", "reset-default my-8");
            content.AddComponentParameter(12, "MaxWidth", MaxWidth.ExtraLarge);
            content.AddAttribute(13, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<PageHeadingBanner>(14);
                container.AddComponentParameter(15, "Title", contentsContext?.Title);
                container.CloseComponent();
                container.AddMarkupContent(16, "\r\n            ");

                container.OpenElement(17, "div");
                // Casting to `MarkupString` makes Blazor write `Body` as raw HTML instead of
                // encoding it, so any tags stored in the content appear as markup. The `?? ""`
                // turns a missing body into an empty div.
                container.AddContent(18, (MarkupString)(contentsContext?.Body ?? ""));
                container.CloseElement();
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
