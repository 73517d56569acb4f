/*
 * Renders one ballot measure as a full-width clickable button whose body is a PageSection holding
 * the measure's print view. A click reports the measure's BallotMeasureK to the parent through
 * OnClick. The parent sets the shading through AltColor, and Selected and ShowCheckBox pass
 * unchanged to BallotMeasureOptionPrintView.
 */
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public class BallotMeasureOption : BaseClasses.IVG_ComponentBase
{
    /// <summary>
    /// BallotMeasure information including sections for each type of use.
    /// </summary>
    [Parameter]
    public required VgFinalBallotMeasureRecord BallotMeasure { get; set; }

    /// <summary>
    /// Determines if the AlternateSection should be shows for this section.
    /// </summary>
    [Parameter]
    public required bool AltColor { get; set; }

    [Parameter]
    public Func<int, Task>? OnClick { get; set; }

    [Parameter]
    public bool Selected { get; set; }

    [Parameter]
    public required bool ShowCheckBox { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        // The handler takes no event arguments; LocalOnClick supplies the measure key in their
        // place.
        builder.AddAttribute(1, "onclick", (Action)LocalOnClick);
        // type="button" stops the button from submitting an enclosing form when clicked.
        builder.AddAttribute(2, "type", "button");
        builder.AddAttribute(3, "class", "full-width");

        builder.OpenComponent<PageSection>(4);
        // AltColor true gives a gray section and false a white one, so a list can alternate
        // shading row by row.
        builder.AddComponentParameter(5, "SectionVariant",
            AltColor ? PageSection.Variant.Gray : PageSection.Variant.White);
        builder.AddComponentParameter(6, "PaddingY", (int?)4);
        builder.AddComponentParameter(7, "Class", "px-5 border-b-2 mud-border-secondary full-width");
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<BallotMeasureOptionPrintView>(9);
            section.AddComponentParameter(10, "BallotMeasure", BallotMeasure);
            section.AddComponentParameter(11, "ShowCheckBox", ShowCheckBox);
            section.AddComponentParameter(12, "Selected", Selected);
            section.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void LocalOnClick()
    {
        // When no OnClick is set, a click does nothing.
        OnClick?.Invoke(this.BallotMeasure.BallotMeasureK);
    }
}
