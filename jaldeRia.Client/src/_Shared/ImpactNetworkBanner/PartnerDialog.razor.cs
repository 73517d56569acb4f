/*
 * Dialog body shown by ImpactPartnerGroup: a rounded MudDialog whose content is a PartnerCard
 * inside a container capped at 700px wide.
 */
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ImpactNetworkBanner;

public class PartnerDialog: ComponentBase
{
    [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }
    [Parameter]          public required PartnerModel      Partner { get; set; }
    [Parameter]          public required string            Title   { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "Class", "rounded-xl");
        builder.AddAttribute(2, "DialogContent", (RenderFragment)(dialog =>
        {
            dialog.OpenComponent<MudContainer>(3);
            dialog.AddComponentParameter(4, "Class", "pb-10 pt-4");
            dialog.AddComponentParameter(5, "Style", "max-width: 700px;");
            dialog.AddAttribute(6, "ChildContent", (RenderFragment)(container =>
            {
                // Partner and Title are handed through unchanged, so the card's heading is the
                // partner group's title, supplied when the dialog is opened.
                container.OpenComponent<PartnerCard>(7);
                container.AddComponentParameter(8, "Partner", Partner);
                container.AddComponentParameter(9, "Title", Title);
                container.CloseComponent();
            }));
            dialog.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
