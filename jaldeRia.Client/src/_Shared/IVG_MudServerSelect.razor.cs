using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.OfficeLevel;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared
{
    /// <summary>
    /// Goes inside a MudSelect and loads its options from the server for ServiceRequestObject:
    /// SelectLoadingProgressIndicatorTemplate shows while the load runs, then ChildContent gets the
    /// loaded items to draw as select items.
    /// </summary>
    public partial class IVG_MudServerSelect : IVG_ComponentBase
    {
        [Parameter]
        public required GetOfficeLevelsRequest ServiceRequestObject { get; set; }

        [Parameter]
        public required RenderFragment<IEnumerable<OfficeLevelResponse>> ChildContent { get; set; }

        [Parameter]
        public RenderFragment? SelectLoadingProgressIndicatorTemplate { get; set; }

        private IEnumerable<OfficeLevelResponse>? _items;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            try
            {
                _items = await ApiOfficeLevelService.GetOfficeLevels(ServiceRequestObject);
            }
            catch (Exception e)
            {
                // A failed load leaves the select with no options rather than breaking the page.
                _items = Enumerable.Empty<OfficeLevelResponse>();
                Logger.LogError(e, "An error occurred while loading the select options");
            }
        }
    }
}
