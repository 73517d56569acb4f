/*
 * Renders a footer site map as three equal columns of headed link lists, with all visible text
 * taken from the cascaded MainLayoutContent. BuildRenderTree builds a MudGrid whose three MudItem
 * children each hold a MudStack. The first column is headed by a link to the about page, the
 * second and third by plain bold text, and under each heading sit smaller links to fixed routes.
 * Two links are wrapped in ToggleVisibilityWithPartner with Visibility.Hide, so that component
 * decides whether they appear. Nothing is rendered until the cascade supplies content, and the
 * component holds no state beyond that parameter.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Layout.Footer;

public class Minimap : IVG_ComponentBase
{
    /// <summary>
    /// Supplied by an ancestor cascading value rather than by a parent attribute; it is private and
    /// nullable, and a null value makes BuildRenderTree emit nothing at all.
    /// </summary>
    [CascadingParameter] MainLayoutContent? _content { get; set; }

    /// <summary>
    /// Builds the whole footer map in one pass, reading every label from _content at render time,
    /// so each render shows whatever _content holds at that moment. The integers passed to each
    /// builder call are sequence numbers that Blazor's diff uses to match frames between renders.
    /// They are fixed literals in ascending source order, and any added link needs its own unused
    /// numbers rather than reused ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Only the object itself is checked. Every label property used below is assumed to be
        // non-null, and the heading labels AboutUs, Connect and Vote have ToUpper called on them
        // directly, so a null heading throws during rendering.
        if (_content != null)
        {
            // Justify.Center centres the row. The three items below each use xs=4, and 4 + 4 + 4 =
            // 12 fills MudBlazor's twelve-column row; since no larger breakpoint size is given,
            // the split stays the same on every screen width.
            __builder.OpenComponent<MudGrid>(0);
            __builder.AddComponentParameter(1, "Justify", Justify.Center);
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)((__builder2) =>
            {
                // In the first column the heading is itself a link to /about, while the other two
                // columns use MudText headings that cannot be clicked. The "d-flex justify-center"
                // class centres the stack horizontally within its four-column cell.
                __builder2.OpenComponent<MudItem>(3);
                __builder2.AddComponentParameter(4, "xs", 4);
                __builder2.AddComponentParameter(5, "Class", "d-flex justify-center");
                __builder2.AddAttribute(6, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<MudStack>(7);
                    __builder3.AddComponentParameter(8, "Spacing", 4);
                    __builder3.AddAttribute(9, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        __builder4.OpenComponent<MudLink>(10);
                        __builder4.AddComponentParameter(11, "Href", "/about");
                        __builder4.AddComponentParameter(12, "Typo", Typo.body1);
                        __builder4.AddAttribute(13, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.OpenElement(14, "strong");
                            // The heading is upper-cased with ToUpper, which follows the current
                            // culture, and is then wrapped in a strong element; a label "About us"
                            // renders as bold "ABOUT US".
                            __builder5.AddContent(15, _content.AboutUs.ToUpper().AsMarkupString());
                            __builder5.CloseElement();
                        }));
                        __builder4.CloseComponent();
                        // Whitespace-only markup between siblings. It adds text nodes but no
                        // visible gap; the spacing between links comes from the MudStack Spacing
                        // of 4.
                        __builder4.AddMarkupContent(16, "\r\n                ");
                        __builder4.OpenComponent<MudLink>(17);
                        // This link and the next share the /about route and differ only in the
                        // fragment, so they land on the elements with ids our_team and
                        // our_research on that page.
                        __builder4.AddComponentParameter(18, "Href", "/about#our_team");
                        __builder4.AddComponentParameter(19, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(20, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(21, _content.OurTeam.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(22, "\r\n                    ");
                        __builder4.OpenComponent<MudLink>(23);
                        __builder4.AddComponentParameter(24, "Href", "/about#our_research");
                        __builder4.AddComponentParameter(25, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(26, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(27, _content.OurResearch.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(28, "\r\n                    ");
                        // The partners link is passed as child content to
                        // ToggleVisibilityWithPartner with Visibility.Hide, so whether it shows
                        // depends on that component and not on anything here. The same wrapper
                        // with the same value guards the donate link in the second column.
                        __builder4.OpenComponent<jaldeRia.Client.Components._Shared.ToggleVisibilityWithPartner>(29);
                        __builder4.AddComponentParameter(30, "Visibility", jaldeRia.Client.Const.Visibility.Hide);
                        __builder4.AddAttribute(31, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.OpenComponent<MudLink>(32);
                            __builder5.AddComponentParameter(33, "Href", "/impact-network");
                            __builder5.AddComponentParameter(34, "Typo", Typo.subtitle2);
                            __builder5.AddAttribute(35, "ChildContent", (RenderFragment)((__builder6) =>
                            {
                                __builder6.AddContent(36, _content.OurPartners.AsMarkupString());
                            }));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(37, "\r\n                    ");
                        __builder4.OpenComponent<MudLink>(38);
                        __builder4.AddComponentParameter(39, "Href", "/faq");
                        __builder4.AddComponentParameter(40, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(41, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(42, _content.Faq.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                // The second column uses the same cell layout as the first, but its heading is a
                // MudText, not a link.
                __builder2.AddMarkupContent(43, "\r\n            ");
                __builder2.OpenComponent<MudItem>(44);
                __builder2.AddComponentParameter(45, "xs", 4);
                __builder2.AddComponentParameter(46, "Class", "d-flex justify-center");
                __builder2.AddAttribute(47, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<MudStack>(48);
                    __builder3.AddComponentParameter(49, "Spacing", 4);
                    __builder3.AddAttribute(50, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        __builder4.OpenComponent<MudText>(51);
                        __builder4.AddComponentParameter(52, "Typo", Typo.body1);
                        __builder4.AddAttribute(53, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.OpenElement(54, "strong");
                            __builder5.AddContent(55, _content.Connect.ToUpper().AsMarkupString());
                            __builder5.CloseElement();
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(56, "\r\n                ");
                        __builder4.OpenComponent<MudLink>(57);
                        // The links in this column go to /signup and /contact-us with subtitle2
                        // typography, smaller than the body1 headings above them.
                        __builder4.AddComponentParameter(58, "Href", "/signup");
                        __builder4.AddComponentParameter(59, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(60, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(61, _content.Signup.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(62, "\r\n                    ");
                        __builder4.OpenComponent<MudLink>(63);
                        __builder4.AddComponentParameter(64, "Href", "/contact-us");
                        __builder4.AddComponentParameter(65, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(66, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(67, _content.ContactUs.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(68, "\r\n                    ");
                        __builder4.OpenComponent<jaldeRia.Client.Components._Shared.ToggleVisibilityWithPartner>(69);
                        __builder4.AddComponentParameter(70, "Visibility", jaldeRia.Client.Const.Visibility.Hide);
                        __builder4.AddAttribute(71, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.OpenComponent<MudLink>(72);
                            __builder5.AddComponentParameter(73, "Href", "/donate");
                            __builder5.AddComponentParameter(74, "Typo", Typo.subtitle2);
                            __builder5.AddAttribute(75, "ChildContent", (RenderFragment)((__builder6) =>
                            {
                                __builder6.AddContent(76, _content.Donate.AsMarkupString());
                            }));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(77, "\r\n            ");
                // The third column holds four links with no visibility wrapper, so all of them
                // render whenever _content is present.
                __builder2.OpenComponent<MudItem>(78);
                __builder2.AddComponentParameter(79, "xs", 4);
                __builder2.AddComponentParameter(80, "Class", "d-flex justify-center");
                __builder2.AddAttribute(81, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<MudStack>(82);
                    __builder3.AddComponentParameter(83, "Spacing", 4);
                    __builder3.AddAttribute(84, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        __builder4.OpenComponent<MudText>(85);
                        __builder4.AddComponentParameter(86, "Typo", Typo.body1);
                        __builder4.AddAttribute(87, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.OpenElement(88, "strong");
                            __builder5.AddContent(89, _content.Vote.ToUpper().AsMarkupString());
                            __builder5.CloseElement();
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(90, "\r\n                ");
                        __builder4.OpenComponent<MudLink>(91);
                        // The teltanix label points to a route named after the site itself rather
                        // than a guide-specific path; keep this in step with the page's route.
                        __builder4.AddComponentParameter(92, "Href", "/teltanix");
                        __builder4.AddComponentParameter(93, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(94, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(95, _content.MyVoterGuide.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(96, "\r\n                    ");
                        __builder4.OpenComponent<MudLink>(97);
                        __builder4.AddComponentParameter(98, "Href", "/insights");
                        __builder4.AddComponentParameter(99, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(100, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(101, _content.VoterInsights.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(102, "\r\n                    ");
                        __builder4.OpenComponent<MudLink>(103);
                        __builder4.AddComponentParameter(104, "Href", "/act");
                        __builder4.AddComponentParameter(105, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(106, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(107, _content.GetInvolved.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(108, "\r\n                    ");
                        // The last link goes to /issue. Its label comes from AboutTheIssues and,
                        // like every other label, passes through AsMarkupString from the shared
                        // utilities before being added as content.
                        __builder4.OpenComponent<MudLink>(109);
                        __builder4.AddComponentParameter(110, "Href", "/issue");
                        __builder4.AddComponentParameter(111, "Typo", Typo.subtitle2);
                        __builder4.AddAttribute(112, "ChildContent", (RenderFragment)((__builder5) =>
                        {
                            __builder5.AddContent(113, _content.AboutTheIssues.AsMarkupString());
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            // Closing the MudGrid ends the single root frame. When _content is null this whole
            // block is skipped and the component's output is empty.
            __builder.CloseComponent();
        }
    }
}
