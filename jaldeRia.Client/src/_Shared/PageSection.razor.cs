/*
 * Declares a page section's content, CSS class, vertical padding defaulting to 8 and a colour
 * variant; SectionVariant defaults to White, the first enum value.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public partial class PageSection
    {
        [Parameter] public RenderFragment? ChildContent { get; set; }
        [Parameter] public string Class { get; set; } = "";
        [Parameter] public int? PaddingY { get; set; } = 8;
        [Parameter] public Variant SectionVariant { get; set; }

        public enum Variant
        {
            White,
            Gray,
            Blue
        }
    }
}
