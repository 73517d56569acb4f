/*
 * Lays out a single measure for printing: a header row with an optional checkbox icon and the
 * measure text, then the "what it means" explanation. The whole subtree is wrapped in a
 * CascadingValue of the measure record. That is how BallotMeasureWhatItMeansPrintView, opened here
 * with no parameters, gets the record it reads. ShowCheckBox decides whether the icon appears at
 * all, and Selected only picks which icon is drawn.
 */
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public class BallotMeasureOptionPrintView : BaseClasses.IVG_ComponentBase
{
    /// <summary>
    /// SVG path markup given to MudIcon's Icon parameter when Selected is true; UncheckedIcon below
    /// is used otherwise.
    /// </summary>
    private const string CheckedIcon =
        "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19 3H5c-1.11 0-2 .9-2 2v14c0 1.1.89 2 2 2h14c1.11 0 2-.9 2-2V5c0-1.1-.89-2-2-2zm-9 14l-5-5 1.41-1.41L10 14.17l7.59-7.59L19 8l-9 9z\"/>";

    private const string UncheckedIcon =
        "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M19 5v14H5V5h14m0-2H5c-1.1 0-2 .9-2 2v14c0 1.1.9 2 2 2h14c1.1 0 2-.9 2-2V5c0-1.1-.9-2-2-2z\"/>";

    /// <summary>
    /// BallotMeasure information including sections for each type of use.
    /// </summary>
    [Parameter]
    public required VgFinalBallotMeasureRecord BallotMeasure { get; set; }

    [Parameter]
    public bool Selected { get; set; }

    [Parameter]
    public required bool ShowCheckBox { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Any component in this subtree with a CascadingParameter of type
        // VgFinalBallotMeasureRecord receives BallotMeasure from here. Moving such a child outside
        // this block would leave its record unset.
        builder.OpenComponent<CascadingValue<VgFinalBallotMeasureRecord>>(0);
        builder.AddComponentParameter(1, "Value", BallotMeasure);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(cascade =>
        {
            cascade.OpenComponent<MudStack>(3);
            cascade.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudItem>(5);
                stack.AddComponentParameter(6, "Class", "mb-2 d-flex align-center");
                stack.AddAttribute(7, "ChildContent", (RenderFragment)(item =>
                {
                    // Without the icon, the text div comes first in the row; its ml-2 left margin
                    // is kept either way.
                    if (ShowCheckBox)
                    {
                        item.OpenComponent<MudIcon>(8);
                        item.AddComponentParameter(9, "Icon", Selected ? CheckedIcon : UncheckedIcon);
                        item.AddComponentParameter(10, "Style", "font-size: 1.6rem;");
                        item.CloseComponent();
                    }

                    item.OpenElement(11, "div");
                    item.AddAttribute(12, "class", "ml-2");
                    item.OpenComponent<MudText>(13);
                    item.AddComponentParameter(14, "Typo", Typo.h6);
                    item.AddComponentParameter(15, "Style", "font-weight: 500; line-height: normal");
                    item.AddComponentParameter(16, "Align", Align.Left);
                    item.AddAttribute(17, "ChildContent", (RenderFragment)(text =>
                        text.AddContent(18, BallotMeasure.Text)));
                    item.CloseComponent();
                    item.CloseElement();
                }));
                stack.CloseComponent();

                stack.OpenComponent<MudItem>(19);
                stack.AddAttribute(20, "ChildContent", (RenderFragment)(item =>
                {
                    // The child gets no parameters: the measure comes from the cascade above, and
                    // its Title stays at its initializer value.
                    item.OpenComponent<BallotMeasureWhatItMeansPrintView>(21);
                    item.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            cascade.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
