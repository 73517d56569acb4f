/*
 * Renders one election as an always-underlined body2 link to the Link href, using one of two text
 * layouts. FullName shows only the election's Text. Any other layout value, which in practice
 * means DateAndShortName, shows the election day as a bold underlined long date above the
 * underlined Text. CenterText adds a MudBlazor alignment class that centers the link's text.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class ElectionLink : ComponentBase
    {
        [Parameter,EditorRequired]
        public required ElectionLinkRecord ElectionInfo { get; set; }
        [Parameter,EditorRequired]
        public required ElectionLinkLayoutType ElectionLayoutType { get; set; }
        [Parameter,EditorRequired]
        public required string Link { get; set; }
        [Parameter]
        public bool CenterText { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<IVG_Link>(0);
            __builder.AddComponentParameter(1, "Typo", Typo.body2);
            __builder.AddComponentParameter(2, "Href", Link);
            __builder.AddComponentParameter(3, "Underline", Underline.Always);
            // When CenterText is false, an empty class string leaves the link with no extra class.
            __builder.AddComponentParameter(4, "Class", CenterText ? "mud-typography-align-center" : "");
            __builder.AddAttribute(5, "ChildContent", (RenderFragment)(link =>
            {
                // Only FullName is matched explicitly. The default branch covers DateAndShortName
                // and any other value cast into the enum, so a newly added member would get the
                // date layout until it is given its own case.
                switch (ElectionLayoutType)
                {
                    case ElectionLinkLayoutType.FullName:
                        link.AddContent(6, ElectionInfo.Text);
                        break;
                    default:
                        // The two branches use different sequence numbers (6 versus 7 to 13), so
                        // switching the layout lets the diff treat the content as different frames
                        // instead of patching one into the other.
                        link.OpenElement(7, "div");
                        link.OpenElement(8, "strong");
                        link.OpenElement(9, "u");
                        // The "D" format uses the current culture's long date pattern, which under
                        // en-US spells out the weekday and month name.
                        link.AddContent(10, ElectionInfo.ElecDay.ToString("D"));
                        link.CloseElement();
                        link.CloseElement();
                        link.CloseElement();
                        link.OpenElement(11, "div");
                        link.OpenElement(12, "u");
                        link.AddContent(13, ElectionInfo.Text);
                        link.CloseElement();
                        link.CloseElement();
                        break;
                }
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Builds the teltanix route from ElectionInfo.ElecK.
        /// </summary>
        private string GetLink()
        {
            return PageRoute.GetElectionVoterGuideRoute(ElectionInfo.ElecK);
        }

        /// <summary>
        /// Selects the layout in BuildRenderTree. Because it is nested, callers refer to it as
        /// ElectionLink.ElectionLinkLayoutType.
        /// </summary>
        public enum ElectionLinkLayoutType
        {
            FullName,
            DateAndShortName
        }
    }


}
