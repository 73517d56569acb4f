/*
 * Lists a ballot measure's endorsers in a centered, gap-free stack, showing at most CountToShow of
 * them as links that open in a new tab, each wrapped in a tooltip with an optional heading and the
 * endorser's description. When the list is longer than CountToShow, a button under the links shows
 * a label built from the hidden count. Clicking it runs OnMoreClick, which opens
 * BallotMeasureEndorserDialog with the whole list. No state is kept between renders: Count is read
 * from Endorsers each time, so a new list or limit changes the next render.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;

using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;

using Microsoft.AspNetCore.Components;

using MudBlazor;

namespace jaldeRia.Client.Components.BallotMeasure
{
    public class BallotMeasureDetailEndorserList : IVG_ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::MudBlazor.MudStack>(0);
            __builder.AddComponentParameter(1, "AlignItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<global::MudBlazor.AlignItems>>(global::MudBlazor.AlignItems.Center));
            __builder.AddComponentParameter(2, "Spacing", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(0));
            __builder.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                 // Take stops at CountToShow, so with 8 endorsers and the default 5 only the first
                 // five are drawn, in list order. A CountToShow of zero or less draws none, and a
                 // list shorter than the limit is drawn whole.
                 foreach (VgFinalBallotMeasureEndorserRecord endorser in Endorsers.Take(CountToShow))
                {
                    // Each endorser becomes an anchor to its Url opened in a new browsing context.
                    // rel noopener noreferrer keeps the opened page from reaching this window
                    // through window.opener and sends no referrer.
                    __builder2.OpenElement(4, "a");
                    __builder2.AddAttribute(5, "href", endorser.Url);
                    __builder2.AddAttribute(6, "target", "_blank");
                    __builder2.AddAttribute(7, "rel", "noopener noreferrer");
                    __builder2.OpenComponent<global::MudBlazor.MudTooltip>(8);
                    __builder2.AddComponentParameter(9, "Placement", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Placement>(global::MudBlazor.Placement.Start));
                    __builder2.AddAttribute(10, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                    {
                        __builder3.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(11);
                        __builder3.AddComponentParameter(12, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.body2));
                        __builder3.AddComponentParameter(13, "Align", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(global::MudBlazor.Align.Center));
                        __builder3.AddAttribute(14, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                        {
                                                      // The link text is the name followed by the weight
                                                      // text in parentheses, as in "Name (weight)", added
                                                      // as plain text content.
                                                      string endorserText = $"{endorser.EndorserName} ({endorser.VRatingWeightText})";
                        __builder4.AddContent(15, endorserText);
                        }
                        ));
                        __builder3.CloseComponent();
                    }
                    ));
                    __builder2.AddAttribute(16, "TooltipContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                    {
                            // The heading and the divider under it appear only when TooltipTitle
                            // has text; otherwise the tooltip starts straight with the
                            // description.
                            if (!TooltipTitle.IsNullOrEmpty())
                            {
                        __builder3.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(17);
                        __builder3.AddComponentParameter(18, "Align", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(global::MudBlazor.Align.Start));
                        __builder3.AddComponentParameter(19, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.subtitle2));
                        __builder3.AddAttribute(20, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                        {
                           __builder4.AddContent(21, TooltipTitle.AsMarkupString());
                        }
                        ));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(22, "\r\n                        ");
                        __builder3.OpenComponent<global::MudBlazor.MudDivider>(23);
                        __builder3.CloseComponent();
                            }
                        __builder3.OpenComponent<global::MudBlazor.MudText>(24);
                        __builder3.AddComponentParameter(25, "Align", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(global::MudBlazor.Align.Start));
                        __builder3.AddComponentParameter(26, "Typo", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(global::MudBlazor.Typo.body2));
                        // The description is capped at 500px wide so long text wraps instead of
                        // stretching the tooltip.
                        __builder3.AddComponentParameter(27, "Style", "max-width: 500px");
                        __builder3.AddAttribute(28, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                        {
                        __builder4.AddContent(29, endorser.Description.AsMarkupString());
                        }
                        ));
                        __builder3.CloseComponent();
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                 // The button appears only when some endorsers are hidden. With 8 endorsers and
                 // CountToShow 5, 8 > 5 holds and the remaining count is 3; with 5 or fewer
                 // endorsers there is no button.
                 if (Count > CountToShow)
                {
                    __builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.PRIVEMEX_Button>(30);
                    __builder2.AddComponentParameter(31, "OnClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                                                              OnMoreClick
                    )));
                    __builder2.AddComponentParameter(32, "Color", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Error));
                    __builder2.AddAttribute(33, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                    {
                                           // The remaining count is turned into text and passed to
                                           // ReplacementTags.Replace, together with the shared
                                           // AndMoreTemplate and the "[[term]]" tag, to build the
                                           // button label.
                                           __builder3.AddContent(34, 
jaldeRia.Client.Const.ReplacementTags.Replace(AppState.CommonPageContents.AndMoreTemplate, (Count-CountToShow).ToString(), "[[term]]"));
                    }
                    ));
                    __builder2.CloseComponent();
                }
            }
            ));
            __builder.CloseComponent();
        }

    /// <summary>
    /// The endorsers to list. The full list, not just the part shown inline, also goes to the
    /// dialog.
    /// </summary>
    [Parameter, EditorRequired]
    public required List<VgFinalBallotMeasureEndorserRecord> Endorsers { get; set; } = [];

    /// <summary>
    /// The upper limit on endorsers drawn inline, 5 unless the parent sets it. It is also the
    /// threshold that decides whether the button appears.
    /// </summary>
    [Parameter]
    public int CountToShow { get; set; } = 5;

    [Parameter]
    public string DialogTitle { get; set; } = "";

    /// <summary>
    /// One tooltip heading shared by every endorser, also forwarded to the dialog. An empty value
    /// leaves the heading out.
    /// </summary>
    [Parameter]
    public string TooltipTitle { get; set; } = string.Empty;

    [Parameter]
    public string DisclaimerChar { get; set; } = "*";

    /// <summary>
    /// Computed on each read, so it always matches the current Endorsers list.
    /// </summary>
    private int Count => Endorsers.Count;

    private void OnMoreClick()
    {
        // Typed parameters bind by expression to BallotMeasureEndorserDialog's Title, TooltipTitle
        // and Endorsers properties, so renaming one of those properties breaks this code at
        // compile time.
        var parameters = new DialogParameters<BallotMeasureEndorserDialog>();
        parameters.Add(x => x.Title, DialogTitle);
        parameters.Add(x => x.TooltipTitle, TooltipTitle);
        parameters.Add(x => x.Endorsers, Endorsers);

        // The dialog gets a close button, closes on Escape, and is limited to MudBlazor's medium
        // maximum width.
        var options = new DialogOptions { CloseButton = true, CloseOnEscapeKey = true, MaxWidth = MaxWidth.Medium };
        // The title passed to Show is empty; the dialog gets its title through the Title parameter
        // instead. The call does not wait for the dialog to close, and the returned reference is
        // not kept.
        DialogService.Show<BallotMeasureEndorserDialog>("", parameters, options);
    }
    }
}
