/*
 * Renders a centered grid of full-width filled buttons, one for each office level in the cascaded
 * ElectionOfficeLevels collection, sorted by OfficeLevelK. Clicking a button calls
 * OnOfficeLevelClick with that level's key, which asks a JavaScript function to scroll the page to
 * the matching target.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Election
{
    public class ElectionOfficeLevelButtonsBanner : IVG_ComponentBase
    {
        
        /// <summary>
        /// Bound by name to the cascading value "ElectionOfficeLevels". It must be supplied,
        /// because OrderBy throws ArgumentNullException on a null source.
        /// </summary>
        [CascadingParameter(Name = "ElectionOfficeLevels")]
        private IEnumerable<PoliticalOfficeLevelModel> _officeLevels { get; set; } = null!;
        
        [Parameter]
        public EventCallback OnOfficeSelectionChange { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudContainer>(0);
            builder.AddComponentParameter(1, "MaxWidth", MaxWidth.Medium);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<MudGrid>(3);
                container.AddComponentParameter(4, "Justify", Justify.Center);
                container.AddComponentParameter(5, "Spacing", 3);
                container.AddAttribute(6, "ChildContent", (RenderFragment)(grid =>
                {
                    // Sorting ascending by OfficeLevelK fixes the button order whatever the source
                    // order is. Every loop pass reuses sequence numbers 7 to 18, which Blazor
                    // allows for frames emitted repeatedly from the same code.
                    foreach (var officeLevel in _officeLevels.OrderBy(x => x.OfficeLevelK))
                    {
                        grid.OpenComponent<MudItem>(7);
                        // With xs 12 and sm 6 there is one button per row on extra-small screens
                        // and two per row from sm up.
                        grid.AddComponentParameter(8, "xs", 12);
                        grid.AddComponentParameter(9, "sm", 6);
                        grid.AddAttribute(10, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<PRIVEMEX_Button>(11);
                            item.AddComponentParameter(12, "Variant", Variant.Filled);
                            item.AddComponentParameter(13, "Color", Color.Secondary);
                            item.AddComponentParameter(14, "OnClick",
                                EventCallback.Factory.Create<MouseEventArgs>(this, () => OnOfficeLevelClick(officeLevel.OfficeLevelK)));
                            item.AddComponentParameter(15, "Class", "active");
                            item.AddComponentParameter(16, "FullWidth", true);
                            item.AddAttribute(17, "ChildContent", (RenderFragment)(button =>
                            {
                                button.AddContent(18, officeLevel.Text(AppState.MrCulture));
                            }));
                            item.CloseComponent();
                        }));
                        grid.CloseComponent();
                    }
                }));
                container.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The key is sent as a string to the JS function scrollToTarget. The returned string is
        /// discarded, and a JS failure surfaces as an exception from the awaited call.
        /// </summary>
        private async Task OnOfficeLevelClick(int id)
        {
            // scroll to office level
            await JsRuntime.InvokeAsync<string>("scrollToTarget", id.ToString());
        }
    }
}
