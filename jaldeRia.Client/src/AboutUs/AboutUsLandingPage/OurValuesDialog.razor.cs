/*
 * Shows one value card's title and body as a centred dialog: the props arrive through
 * ValueCardProps and render as a bold h4 heading above body2 text inside a padded stack.
 */
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage;

public class OurValuesDialog : ComponentBase
{
    [CascadingParameter] 
    public required MudDialogInstance MudDialog { get; set; }
    /// <summary>
    /// Required and read on each render. Title and Content both pass through AsMarkupString before
    /// being added, so the dialog renders them through that helper rather than as the raw strings.
    /// </summary>
    [Parameter]
    public required OurValueCard.ItemProps ValueCardProps { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "Class", "rounded-xl");
        // Everything sits in the DialogContent of a rounded MudDialog; no other dialog sections
        // are set.
        builder.AddAttribute(2, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudStack>(0);
            content.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            content.AddComponentParameter(2, "Spacing", 6);
            content.AddComponentParameter(3, "Class", "pb-10 pt-4");
            content.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudText>(0);
                stack.AddComponentParameter(1, "Typo", Typo.h4);
                stack.AddComponentParameter(2, "Align", Align.Center);
                stack.AddComponentParameter(3, "Style", "font-weight: bold");
                stack.AddComponentParameter(4, "Class", "pb-2");
                stack.AddAttribute(5, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(0, ValueCardProps.Title.AsMarkupString())));
                stack.CloseComponent();

                // Sequence numbers continue from 6 rather than restarting, which keeps each frame
                // in this fragment distinct for diffing.
                stack.OpenComponent<MudText>(6);
                stack.AddComponentParameter(7, "Typo", Typo.body2);
                stack.AddComponentParameter(8, "Align", Align.Center);
                stack.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(0, ValueCardProps.Content.AsMarkupString())));
                stack.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
