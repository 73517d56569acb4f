/*
 * Draws one published scorecard as a small, centered card with two rows. The first row links the
 * organization's name to its OrganizationUrl in a new tab, next to a small icon button; the second
 * shows the scorecard's year and score separated by a pipe. Clicking the icon button hands the
 * whole Scorecard to the parent's OnInformationClick delegate, which decides what follows. The
 * component holds no state of its own: everything drawn comes from its two parameters, so it
 * redraws whatever Scorecard the parent passes in.
 */
using IVG.Data.Models.VgFinal;

using jaldeRia.Shared.Utilities;

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile
{
    public class CandidateScoreCardItemSmall : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // An outer column with no gap that centers both rows vertically and horizontally.
            __builder.OpenComponent<global::MudBlazor.MudStack>(0);
            __builder.AddComponentParameter(1, "Spacing", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(0));
            __builder.AddComponentParameter(2, "Justify", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<global::MudBlazor.Justify>>(global::MudBlazor.Justify.Center));
            __builder.AddComponentParameter(3, "AlignItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<global::MudBlazor.AlignItems>>(global::MudBlazor.AlignItems.Center));
            __builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(5);
                __builder2.AddComponentParameter(6, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.body2));
                __builder2.AddComponentParameter(7, "Align", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(global::MudBlazor.Align.Center));
                // The heading gets flex classes that let its content wrap and stay centered,
                // rather than being laid out as plain text.
                __builder2.AddComponentParameter(8, "Class", "d-flex flex-wrap justify-center");
                __builder2.AddAttribute(9, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<global::MudBlazor.MudStack>(10);
                    __builder3.AddComponentParameter(11, "AlignItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<global::MudBlazor.AlignItems>>(global::MudBlazor.AlignItems.Center));
                    __builder3.AddComponentParameter(12, "Justify", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<global::MudBlazor.Justify>>(global::MudBlazor.Justify.SpaceBetween));
                    // A row with space between puts the organization link at the start of the line
                    // and the icon at the end.
                    __builder3.AddComponentParameter(13, "Row", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                    __builder3.AddAttribute(14, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                    {
                        __builder4.OpenElement(15, "a");
                        // The link points at the scorecard's OrganizationUrl and opens in a new
                        // browsing context; its visible text is the Organization name.
                        __builder4.AddAttribute(16, "href", Scorecard.OrganizationUrl);
                        __builder4.AddAttribute(17, "target", "_blank");
                        __builder4.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(18);
                        __builder4.AddComponentParameter(19, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.body2));
                        __builder4.AddComponentParameter(20, "Align", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(global::MudBlazor.Align.Left));
                        __builder4.AddAttribute(21, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(22, Scorecard.Organization);
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(23, "\r\n            ");
                        // The span keeps the icon vertically centered against the organization
                        // text.
                        __builder4.OpenElement(24, "span");
                        __builder4.AddAttribute(25, "class", "d-flex align-center");
                        __builder4.OpenComponent<global::MudBlazor.MudIconButton>(26);
                        // The icon is given as raw SVG path markup rather than a named icon
                        // constant, and MudIconButton draws that markup as its icon.
                        __builder4.AddComponentParameter(27, "Icon", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M12 2C6.48 2 2 6.48 2 12s4.48 10 10 10 10-4.48 10-10S17.52 2 12 2zm1 15h-2v-6h2v6zm0-8h-2V7h2v2z\"/>"));
                        __builder4.AddComponentParameter(28, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Size>(global::MudBlazor.Size.Small));
                        // Padding is removed so the button takes no more room than the small icon.
                        // The color is marked !important so it wins over the theme's button color.
                        __builder4.AddComponentParameter(29, "Style", "padding: 0; color: #49698f !important;");
                        // OnInformationClick is a plain Action, so a lambda wraps it to fit the
                        // EventCallback the button expects. Because this component is the
                        // receiver, it re-renders after the call; a null delegate would throw on
                        // Invoke.
                        __builder4.AddComponentParameter(30, "OnClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                            () => OnInformationClick.Invoke(Scorecard)
                        )));
                        __builder4.CloseComponent();
                        // A non-breaking space after the button keeps a small gap at the end of
                        // the line.
                        __builder4.AddMarkupContent(31, "&nbsp;\r\n            ");
                        __builder4.CloseElement();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(32, "\r\n\r\n    ");
                // The second row puts the year and the score side by side, centered.
                __builder2.OpenComponent<global::MudBlazor.MudStack>(33);
                __builder2.AddComponentParameter(34, "AlignItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<global::MudBlazor.AlignItems>>(global::MudBlazor.AlignItems.Center));
                __builder2.AddComponentParameter(35, "Justify", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<global::MudBlazor.Justify>>(global::MudBlazor.Justify.Center));
                __builder2.AddComponentParameter(36, "Row", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder2.AddAttribute(37, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(38);
                    // The year is italic and bold while the score is only bold, which sets the two
                    // apart beyond the pipe.
                    __builder3.AddComponentParameter(39, "Class", "text-italic");
                    __builder3.AddComponentParameter(40, "Style", "font-weight: 600;");
                    __builder3.AddAttribute(41, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                    {
                        // The year and the score both go through AsMarkupString rather than being
                        // added as plain strings, so whatever that helper returns is what gets
                        // drawn.
                        __builder4.AddContent(42, Scorecard.Year.AsMarkupString());
                    }
                    ));
                    __builder3.CloseComponent();
                    // The pipe between the two values is fixed markup and is shown even when
                    // either value is empty.
                    __builder3.AddMarkupContent(43, "\r\n        |\r\n        ");
                    __builder3.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(44);
                    __builder3.AddComponentParameter(45, "Style", "font-weight: 600;");
                    __builder3.AddAttribute(46, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                    {
                        __builder4.AddContent(47, Scorecard.Score.AsMarkupString());
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }

    /// <summary>
    /// The scorecard that supplies every value drawn. EditorRequired only makes tooling warn when a
    /// parent leaves it out.
    /// </summary>
    [Parameter, EditorRequired]
    public required PublishedScorecard Scorecard { get; set; }

    /// <summary>
    /// Called with the current Scorecard on each click of the icon button; the parent decides what
    /// happens next.
    /// </summary>
    [Parameter, EditorRequired]
    public required Action<PublishedScorecard> OnInformationClick { get; set; }
    }
}
