/*
 * Dialog that wraps the PreElectionChecklist component in a padded div and passes the state on to
 * it. The card opens it through the dialog service with the state as its only parameter, and it
 * adds no content of its own.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.PreElectionChecklistBanner;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.InterestedInBanner
{
    public class PreelectionChecklistPopup : IVG_ComponentBase
    {
        [Parameter]
        public required USStateModel UsState { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddComponentParameter(1, "Class", "rounded-xl");
            builder.AddAttribute(2, "DialogContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenElement(3, "div");
                contentBuilder.AddAttribute(4, "class", "pa-8");
                // The state-specific checklist is rendered by this component. This dialog only
                // supplies the padding and rounded frame.
                contentBuilder.OpenComponent<PreElectionChecklistBanner.PreElectionChecklist>(5);
                contentBuilder.AddComponentParameter(6, "UsState", UsState);
                contentBuilder.CloseComponent();
                contentBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
