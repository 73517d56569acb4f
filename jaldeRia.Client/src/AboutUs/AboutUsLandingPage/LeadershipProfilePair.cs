/*
 * Renders a titled group of leadership profiles: an uppercased heading, a coloured divider, then a
 * responsive grid with one LeadershipProfile card per entry in Profiles. The Color parameter picks
 * the divider style and is also forwarded to each card as its link colour. ReadBioText is passed
 * through unchanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage
{
    public class LeadershipProfilePair : ComponentBase
    {
        [Parameter] public required string Title { set; get; }
        /// <summary>
        /// Rendered in list order; an empty list yields a grid with no items.
        /// </summary>
        [Parameter] public required List<LeadershipProfile.ProfileInfo> Profiles { set; get; }
        [Parameter] public required Color Color { set; get; }
        [Parameter] public required string ReadBioText { set; get; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudContainer>(0);
            builder.AddComponentParameter(1, "MaxWidth", MaxWidth.Large);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(outer =>
            {
                outer.OpenComponent<MudStack>(3);
                outer.AddComponentParameter(4, "Spacing", 0);
                outer.AddComponentParameter(5, "AlignItems", (AlignItems?)AlignItems.Center);
                outer.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudText>(7);
                    stack.AddComponentParameter(8, "Align", Align.Center);
                    stack.AddComponentParameter(9, "Typo", Typo.body2);
                    stack.AddAttribute(10, "ChildContent", (RenderFragment)(text =>
                    {
                        text.OpenElement(11, "strong");
                        // ToUpper follows the current culture, so the casing of some letters
                        // depends on the culture in effect.
                        text.AddContent(12, Title.ToUpper());
                        text.CloseElement();
                    }));
                    stack.CloseComponent();
                    stack.AddMarkupContent(13, "\r\n\r\n        ");
                    stack.OpenElement(14, "div");
                    // Only Tertiary gets the tertiary border and fill classes; every other Color
                    // value, not just Warning, falls back to the warning classes.
                    stack.AddAttribute(15, "class", "vg-divider my-3 mx-1 " + (Color == Color.Tertiary ? "mud-border-tertiary mud-tertiary" : "mud-border-warning mud-warning"));
                    stack.CloseElement();
                    stack.AddMarkupContent(16, "\r\n\r\n        ");
                    stack.OpenComponent<MudContainer>(17);
                    stack.AddAttribute(18, "ChildContent", (RenderFragment)(container =>
                    {
                        container.OpenComponent<MudGrid>(19);
                        container.AddComponentParameter(20, "Spacing", 6);
                        container.AddComponentParameter(21, "Class", "mt-0");
                        container.AddAttribute(22, "ChildContent", (RenderFragment)(grid =>
                        {
                            // Every iteration reuses sequence numbers 23 to 31, so the renderer
                            // matches cards to entries by their position in the list rather than
                            // by identity.
                            foreach (var profile in Profiles)
                            {
                                grid.OpenComponent<MudItem>(23);
                                // Each item spans all 12 columns on extra-small screens and half
                                // of them from the sm breakpoint up. That gives two profiles per
                                // row, and a third profile starts a new row.
                                grid.AddComponentParameter(24, "xs", 12);
                                grid.AddComponentParameter(25, "sm", 6);
                                grid.AddComponentParameter(26, "Class", "pa-0 mb-12");
                                grid.AddAttribute(27, "ChildContent", (RenderFragment)(item =>
                                {
                                    item.OpenComponent<LeadershipProfile>(28);
                                    // The foreach variable is a fresh one on each iteration, so
                                    // each fragment renders its own profile even though the
                                    // fragment runs later.
                                    item.AddComponentParameter(29, "Profile", profile);
                                    item.AddComponentParameter(30, "ReadBioText", ReadBioText);
                                    item.AddComponentParameter(31, "LinkColor", Color);
                                    item.CloseComponent();
                                }));
                                grid.CloseComponent();
                            }
                        }));
                        container.CloseComponent();
                    }));
                    stack.CloseComponent();
                }));
                outer.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
