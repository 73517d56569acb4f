/*
 * Renders nothing; each time parameters are set, it navigates to To unless the voter's mrPartnerK
 * equals "IVG", compared case-insensitively under the current culture, so "IVG" voters stay on the
 * page.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared
{
    public class RedirectIfPartnerBranded : IVG_ComponentBase
    {
        [Parameter]
        public required string To { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            if (!string.Equals(AppState.Voter.mrPartnerK, "IVG", StringComparison.CurrentCultureIgnoreCase))
            {
                NavigationManager.NavigateTo(To);
            }
        }

    }
}
