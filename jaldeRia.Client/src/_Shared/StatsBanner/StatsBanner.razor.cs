/*
 * Renders a centered banner of two statistics, each a heading with a short blurb, followed by one
 * description line. The component holds no data of its own: it hands FetchContent the key
 * "StatsBannerContent" and an OkView template, and every text it shows comes from the
 * StatsBannerContent object that template is called with. Each text passes through AsMarkupString
 * before it is added to the tree. The whole layout is built by hand on the RenderTreeBuilder,
 * nesting one RenderFragment per MudBlazor container.
 */
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using MudBlazor;
using MudBlazor.Utilities;
using System.Net.Http.Json;

namespace jaldeRia.Client.Components._Shared.StatsBanner;

public class StatsBanner : ComponentBase
{
    /// <summary>
    /// Shared inline CSS for both blurbs, so the two statistic columns match in weight and line
    /// spacing.
    /// </summary>
    private const string BlurbStyle = "font-weight: 500; line-height: 20px;";

    /// <summary>
    /// Sequence numbers given to the builder must stay constant literals that rise in source order,
    /// because the renderer diffs the tree by them; gaps such as 21 to 23 are allowed, but reusing
    /// or computing one would break diffing of this tree.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FetchContent<StatsBannerContent>>(0);
        builder.AddComponentParameter(1, "ComponentK", "StatsBannerContent");
        // OkView is a RenderFragment<StatsBannerContent>: the outer lambda takes the content
        // object and returns the fragment that draws with okView, so every nested fragment below
        // closes over contentsContext.
        builder.AddAttribute(2, "OkView", (RenderFragment<StatsBannerContent>)(contentsContext => okView =>
        {
            okView.OpenComponent<MudStack>(3);
            okView.AddComponentParameter(4, "Justify", (Justify?)Justify.Center);
            okView.AddComponentParameter(5, "Spacing", 8);
            okView.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudContainer>(7);
                stack.AddAttribute(8, "ChildContent", (RenderFragment)(container =>
                {
                    container.OpenComponent<MudGrid>(9);
                    container.AddComponentParameter(10, "Spacing", 3);
                    container.AddComponentParameter(11, "Justify", Justify.Center);
                    container.AddAttribute(12, "ChildContent", (RenderFragment)(grid =>
                    {
                        // xs 12 with sm 6 makes each item span the full 12-column row on the
                        // smallest screens and half of it from the sm breakpoint up, so the two
                        // statistics stack on phones and sit side by side on wider screens.
                        grid.OpenComponent<MudItem>(13);
                        grid.AddComponentParameter(14, "xs", 12);
                        grid.AddComponentParameter(15, "sm", 6);
                        grid.AddAttribute(16, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<MudText>(17);
                            item.AddComponentParameter(18, "Typo", Typo.h2);
                            item.AddComponentParameter(19, "Align", Align.Center);
                            item.AddAttribute(20, "ChildContent", (RenderFragment)(text => text.AddContent(21, contentsContext.CandidatesResearchTitle.AsMarkupString())));
                            item.CloseComponent();

                            item.OpenComponent<MudText>(23);
                            item.AddComponentParameter(24, "Typo", Typo.body1);
                            item.AddComponentParameter(25, "Align", Align.Center);
                            item.AddComponentParameter(26, "Style", BlurbStyle);
                            item.AddAttribute(27, "ChildContent", (RenderFragment)(text => text.AddContent(28, contentsContext.CandidatesResearchBlurb.AsMarkupString())));
                            item.CloseComponent();
                        }));
                        grid.CloseComponent();

                        // Second column, built exactly like the first but from the voters-informed
                        // title and blurb; keep the two in step when changing either.
                        grid.OpenComponent<MudItem>(30);
                        grid.AddComponentParameter(31, "xs", 12);
                        grid.AddComponentParameter(32, "sm", 6);
                        grid.AddAttribute(33, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<MudText>(34);
                            item.AddComponentParameter(35, "Typo", Typo.h2);
                            item.AddComponentParameter(36, "Align", Align.Center);
                            item.AddAttribute(37, "ChildContent", (RenderFragment)(text => text.AddContent(38, contentsContext.VotersInformedTitle.AsMarkupString())));
                            item.CloseComponent();

                            item.OpenComponent<MudText>(40);
                            item.AddComponentParameter(41, "Typo", Typo.body1);
                            item.AddComponentParameter(42, "Align", Align.Center);
                            item.AddComponentParameter(43, "Style", BlurbStyle);
                            item.AddAttribute(44, "ChildContent", (RenderFragment)(text => text.AddContent(45, contentsContext.VotersInformedBlurb.AsMarkupString())));
                            item.CloseComponent();
                        }));
                        grid.CloseComponent();
                    }));
                    container.CloseComponent();
                }));
                stack.CloseComponent();

                // The description is added to the outer stack after the container closes, so it
                // sits below both columns instead of belonging to either.
                stack.OpenComponent<MudText>(47);
                stack.AddComponentParameter(48, "Typo", Typo.body1);
                stack.AddComponentParameter(49, "Align", Align.Center);
                stack.AddAttribute(50, "ChildContent", (RenderFragment)(text => text.AddContent(51, contentsContext.Description.AsMarkupString())));
                stack.CloseComponent();
            }));
            okView.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
