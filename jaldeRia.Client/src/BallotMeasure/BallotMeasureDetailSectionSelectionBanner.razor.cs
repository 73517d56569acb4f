/*
 * Receives the section list cascaded under the name "BallotMeasureDetailSections" and, when a
 * section is clicked, calls JavaScript to scroll to that section.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace jaldeRia.Client.Components.BallotMeasure;

public partial class BallotMeasureDetailSectionSelectionBanner : IVG_ComponentBase
{
    [CascadingParameter(Name = "BallotMeasureDetailSections")]
    private List<BallotMeasureDetailSectionModel> _ballotMeasureDetailSections { get; set; }

    // event emits when user changes contest section
    [Parameter]
    public EventCallback<BallotMeasureDetailSectionTypes> OnSectionSelectionChange { get; set; }


    // methods
    private async Task OnSectionSelectClick(BallotMeasureDetailSectionTypes id)
    {
        // The enum member name is passed as the scroll target, so page elements need matching ids.
        await JsRuntime.InvokeAsync<string>("scrollToTarget", id.ToString());
    }
}
