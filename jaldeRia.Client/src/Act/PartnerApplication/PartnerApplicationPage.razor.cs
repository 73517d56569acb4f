/*
 * Renders the partner application page at /act/partner-application: a browser title, a LogVisit
 * component given the PARTNER_APPLICATION page key, a gray centered stack holding a fixed-height
 * paper that embeds an external survey form in an iframe, and a donation banner at the bottom.
 * BuildRenderTree emits these in that order on every render, and OnInitializedAsync adds nothing
 * beyond what the base class does.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.Act.PartnerApplication
{
    [Route("/act/partner-application")]
    public class PartnerApplicationPage : IVG_ComponentBase
    {
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }



        /// <summary>
        /// The first integer on each builder call is a sequence number that Blazor's diffing uses
        /// to match output between renders, so each must stay a fixed literal, unique within the
        /// method and ascending in source order; numbering from a variable would defeat the diff.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(2, "priveMex - Partner Application");
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenComponent<jaldeRia.Client.Components._Shared.LogVisit>(4);
            __builder.AddComponentParameter(5, "WebPageK", IVG.Data.Libs.DbEnums.WebPage.PARTNER_APPLICATION);
            __builder.CloseComponent();
            __builder.AddMarkupContent(6, "\r\n\r\n");
            __builder.OpenComponent<MudBlazor.MudStack>(7);
            __builder.AddComponentParameter(8, "Class", "pt-8 mud-background-gray");
            __builder.AddComponentParameter(9, "Spacing", 8);
            __builder.AddComponentParameter(10, "AlignItems", MudBlazor.AlignItems.Center);
            __builder.AddAttribute(11, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenElement(12, "div");
                __builder2.AddAttribute(13, "style", "width: 100%");
                __builder2.AddAttribute(14, "class", "py-2");
                __builder2.OpenComponent<MudBlazor.MudContainer>(15);
                __builder2.AddComponentParameter(16, "MaxWidth", MudBlazor.MaxWidth.ExtraSmall);
                __builder2.AddAttribute(17, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<MudBlazor.MudPaper>(18);
                    // The paper's 1000px height matches the iframe's own 1000-pixel height, so the
                    // embedded form fills the paper; change both together.
                    __builder3.AddComponentParameter(19, "Height", "1000px");
                    __builder3.AddAttribute(20, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(21, "<iframe src=\"https://survey.alchemer.com/s3/6917204/New-Partner-Questionnaire\" frameborder=\"0\" width=\"700\" height=\"1000\" style=\"overflow:hidden; height:1000px\"></iframe>");
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(22, "\r\n");
            // Placed after the stack closes, so the donation banner follows the form section
            // instead of sitting on its gray background.
            __builder.OpenComponent<jaldeRia.Client.Components._Shared.DonateBanner.DonateBanner>(23);
            __builder.CloseComponent();
        }
    }
}
