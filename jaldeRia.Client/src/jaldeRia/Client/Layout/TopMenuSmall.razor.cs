/*
 * Renders a compact layout: a dense app bar holding a logo link, a search button and a menu
 * button, plus a temporary drawer anchored at the end edge that holds the navigation menu. The
 * private _open flag is the component's only own state. OpenDrawer sets it, the drawer's
 * OpenChanged binding writes back whatever the drawer reports, and OnLinkClick clears it, so
 * choosing any link in the drawer closes it. Nav link labels come from the cascaded
 * MainLayoutContent, so an ancestor must cascade a value of that type before this component
 * renders.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Layout;

public class TopMenuSmall : IVG_ComponentBase
{
    /// <summary>
    /// Read inside the render fragments for the guide, insights, act, about and donate labels. It
    /// is used on every render, not only once at startup.
    /// </summary>
    [CascadingParameter] public required MainLayoutContent _content { get; set; }
    /// <summary>
    /// Used as the image source for both the app bar logo and the drawer header logo. LogoHref and
    /// Target are likewise shared by both logo links.
    /// </summary>
    [Parameter] public required string LogoUrl { get; set; }
    [Parameter] public required string LogoHref { get; set; }
    [Parameter] public required string Target { get; set; }
    /// <summary>
    /// Starts false, so the drawer is closed on first render. It is passed to the drawer as Open on
    /// each render.
    /// </summary>
    private bool _open;
    /// <summary>
    /// The integer first argument of each builder call is a sequence number the renderer uses to
    /// diff one render against the next. Each number must stay unique within this method and tied
    /// to its source position.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudAppBar>(0);
        // The justify-space-between toolbar class puts the logo link and the icon group at
        // opposite ends of the bar.
        __builder.AddComponentParameter(1, "ToolBarClass", (object)("justify-space-between"));
        __builder.AddComponentParameter(2, "Dense", (object)(true));
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Link>(4);
            __builder2.AddComponentParameter(5, "Href", (object)(string)(LogoHref));
            __builder2.AddComponentParameter(6, "Target", (object)(string)(Target));
            // With rel "noopener noreferrer", a page opened through Target in a new tab gets no
            // opener reference back to this window and no referrer.
            __builder2.AddComponentParameter(7, "Rel", (object)("noopener noreferrer"));
            __builder2.AddComponentParameter(8, "Class", (object)("d-flex"));
            __builder2.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<MudBlazor.MudImage>(10);
                __builder3.AddComponentParameter(11, "Src", (object)(string)(LogoUrl));
                __builder3.AddComponentParameter(12, "Fluid", (object)(true));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(13, "\r\n\r\n    ");
            __builder2.OpenElement(14, "div");
            __builder2.AddAttribute(15, "class", "d-flex");
            // The app bar's search link gets no Match and no OnClick. It sits outside the drawer,
            // so there is nothing for it to close.
            __builder2.OpenComponent<PRIVEMEX_NavLink>(16);
            __builder2.AddComponentParameter(17, "ActiveClass", (object)"active-nav-item");
            __builder2.AddComponentParameter(18, "Href", (object)("/search"));
            __builder2.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<MudBlazor.MudIconButton>(20);
                // The icon is passed as raw SVG path markup rather than a named icon.
                __builder3.AddComponentParameter(21, "Icon", (object)("<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27C15.41 12.59 16 11.11 16 9.5 16 5.91 13.09 3 9.5 3S3 5.91 3 9.5 5.91 16 9.5 16c1.61 0 3.09-.59 4.23-1.57l.27.28v.79l5 4.99L20.49 19l-4.99-5zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>"));
                __builder3.AddComponentParameter(22, "Class", (object)("ma-auto"));
                __builder3.AddComponentParameter(23, "Color", (object)(MudBlazor.Color)(MudBlazor.Color.Inherit));
                // The button carries its own Href of "/search" as well as the surrounding link's.
                __builder3.AddComponentParameter(24, "Href", (object)("/search"));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(25, "\r\n\r\n        ");
            __builder2.OpenComponent<MudBlazor.MudIconButton>(26);
            __builder2.AddComponentParameter(27, "Icon", (object)("<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M3 18h18v-2H3v2zm0-5h18v-2H3v2zm0-7v2h18V6H3z\"/>"));
            __builder2.AddComponentParameter(28, "Color", (object)(MudBlazor.Color)(MudBlazor.Color.Inherit));
            __builder2.AddComponentParameter(29, "Edge", (object)(MudBlazor.Edge)(MudBlazor.Edge.Start));
            // The callback is created with this component as receiver, so the component re-renders
            // after OpenDrawer runs. That re-render is what passes Open = true to the drawer
            // below.
            __builder2.AddComponentParameter(30, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OpenDrawer)));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(31, "\r\n\r\n");
        __builder.OpenComponent<MudBlazor.MudDrawer>(32);
        __builder.AddComponentParameter(33, "Anchor", (object)(MudBlazor.Anchor)(MudBlazor.Anchor.End));
        __builder.AddComponentParameter(34, "Elevation", (object)(int)(1));
        __builder.AddComponentParameter(35, "Color", (object)(MudBlazor.Color)(MudBlazor.Color.Primary));
        // The Temporary variant shows the drawer over the page content instead of taking layout
        // space.
        __builder.AddComponentParameter(36, "Variant", (object)(MudBlazor.DrawerVariant)(MudBlazor.DrawerVariant.Temporary));
        __builder.AddComponentParameter(37, "Width", (object)("300px"));
        __builder.AddComponentParameter(38, "Open", (object)(bool)(_open));
        // This is a two-way binding. When the drawer changes its own open state, for example
        // closing itself, it raises OpenChanged(false), the lambda sets _open to false, and the
        // next render passes Open = false. Without it, the stale true in _open would reopen the
        // drawer on the next render.
        __builder.AddComponentParameter(39, "OpenChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _open = __value, _open)));
        __builder.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<MudBlazor.MudDrawerHeader>(41);
            __builder2.AddAttribute(42, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Link>(43);
                __builder3.AddComponentParameter(44, "Href", (object)(string)(LogoHref));
                __builder3.AddComponentParameter(45, "Target", (object)(string)(Target));
                __builder3.AddComponentParameter(46, "Rel", (object)("noopener noreferrer"));
                // Clicking the drawer's logo runs OnLinkClick, which closes the drawer as well as
                // following LogoHref.
                __builder3.AddComponentParameter(47, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnLinkClick)));
                __builder3.AddAttribute(48, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudImage>(49);
                    __builder4.AddComponentParameter(50, "Src", (object)(string)(LogoUrl));
                    __builder4.AddComponentParameter(51, "Fluid", (object)(true));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(52, "\r\n    ");
            __builder2.OpenComponent<MudBlazor.MudNavMenu>(53);
            __builder2.AddAttribute(54, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<jaldeRia.Client.Components._Shared.ToggleVisibilityWithPartner>(55);
                // The Home link is the only item wrapped with Visibility.Show. What that value
                // does is decided inside ToggleVisibilityWithPartner.
                __builder3.AddComponentParameter(56, "Visibility", (object)(jaldeRia.Client.Const.Visibility)(jaldeRia.Client.Const.Visibility.Show));
                __builder3.AddAttribute(57, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<PRIVEMEX_NavLink>(58);
                    __builder4.AddComponentParameter(59, "ActiveClass", (object)"active-nav-item");
                    // NavLinkMatch.All compares the whole URL, so "/home/x" does not count as a
                    // match for "/home".
                    __builder4.AddComponentParameter(60, "Match", (object)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.All));
                    __builder4.AddComponentParameter(61, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnLinkClick)));
                    __builder4.AddComponentParameter(62, "Href", (object)("/home"));
                    // Each extra entry pairs a URL with its own match mode. Here the list repeats
                    // "/home" with exact matching.
                    __builder4.AddComponentParameter(63, "AdditionalUrlMatches", (object)(System.Collections.Generic.IEnumerable<(string url, Microsoft.AspNetCore.Components.Routing.NavLinkMatch match)>)(new[]
                    {
                        ("/home", Microsoft.AspNetCore.Components.Routing.NavLinkMatch.All)
                    }
                    ));
                    __builder4.AddAttribute(64, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddMarkupContent(65, "\r\n                Home\r\n            ");
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(66, "\r\n\r\n        ");
                __builder3.OpenComponent<PRIVEMEX_NavLink>(67);
                __builder3.AddComponentParameter(68, "ActiveClass", (object)"active-nav-item");
                // Prefix match keeps the guide link active on nested routes such as a teltanix
                // subpage.
                __builder3.AddComponentParameter(69, "Match", (object)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                __builder3.AddComponentParameter(70, "Href", (object)("/teltanix"));
                __builder3.AddComponentParameter(71, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnLinkClick)));
                // Both extra URLs use Prefix, so deeper paths under "/candidate" or
                // "/ballotmeasure" match, such as "/candidate/12".
                __builder3.AddComponentParameter(72, "AdditionalUrlMatches", (object)(System.Collections.Generic.IEnumerable<(string url, Microsoft.AspNetCore.Components.Routing.NavLinkMatch match)>)(new[]
                    {
                        ("/candidate", Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix),
                        ("/ballotmeasure", Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix)
                    }
                    ));
                __builder3.AddAttribute(73, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    // The label text comes from the cascaded content object, not from a literal
                    // string as Home's label does.
                    __builder4.AddContent(74, _content.MyVoterGuide);
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(75, "\r\n\r\n        ");
                __builder3.OpenComponent<PRIVEMEX_NavLink>(76);
                __builder3.AddComponentParameter(77, "ActiveClass", (object)"active-nav-item");
                // Prefix match on "/insights" plus a Prefix entry for "/news", so both URL
                // families map to this one menu item.
                __builder3.AddComponentParameter(78, "Match", (object)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                __builder3.AddComponentParameter(79, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnLinkClick)));
                __builder3.AddComponentParameter(80, "Href", (object)("/insights"));
                __builder3.AddComponentParameter(81, "AdditionalUrlMatches", (object)(System.Collections.Generic.IEnumerable<(string url, Microsoft.AspNetCore.Components.Routing.NavLinkMatch match)>)(new[]
                    {
                        ("/news", Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix),
                    }
                    ));
                __builder3.AddAttribute(82, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.AddContent(83, _content.VoterInsights);
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(84, "\r\n\r\n        ");
                __builder3.OpenComponent<PRIVEMEX_NavLink>(85);
                __builder3.AddComponentParameter(86, "ActiveClass", (object)"active-nav-item");
                __builder3.AddComponentParameter(87, "Match", (object)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                __builder3.AddComponentParameter(88, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnLinkClick)));
                __builder3.AddComponentParameter(89, "Href", (object)("/act"));
                // Three extra prefix routes map to the Act item, on top of its own "/act" prefix.
                __builder3.AddComponentParameter(90, "AdditionalUrlMatches", (object)(System.Collections.Generic.IEnumerable<(string url, Microsoft.AspNetCore.Components.Routing.NavLinkMatch match)>)(new[]
                    {
                        ("/become-panelist", Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix),
                        ("/church-outreach", Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix),
                        ("/neighborhood-outreach", Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix),
                    }
                    ));
                __builder3.AddAttribute(91, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.AddContent(92, _content.Act);
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(93, "\r\n\r\n        ");
                __builder3.OpenComponent<jaldeRia.Client.Components._Shared.ToggleVisibilityWithPartner>(94);
                // About and Give share one wrapper with Visibility.Hide, the opposite value to the
                // Home wrapper above.
                __builder3.AddComponentParameter(95, "Visibility", (object)(jaldeRia.Client.Const.Visibility)(jaldeRia.Client.Const.Visibility.Hide));
                __builder3.AddAttribute(96, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<PRIVEMEX_NavLink>(97);
                    __builder4.AddComponentParameter(98, "ActiveClass", (object)"active-nav-item");
                    __builder4.AddComponentParameter(99, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnLinkClick)));
                    __builder4.AddComponentParameter(100, "Match", (object)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch)(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
                    __builder4.AddComponentParameter(101, "Href", (object)("/about"));
                    __builder4.AddAttribute(102, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddContent(103, _content.AboutUs);
                    }
                    ));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(104, "\r\n\r\n            ");
                    __builder4.OpenComponent<PRIVEMEX_NavLink>(105);
                    __builder4.AddComponentParameter(106, "ActiveClass", (object)"active-nav-item");
                    __builder4.AddComponentParameter(107, "OnClick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnLinkClick)));
                    // Give passes no Match and no extra URLs, so the link component's default
                    // matching applies to "/give".
                    __builder4.AddComponentParameter(108, "Href", (object)("/give"));
                    __builder4.AddAttribute(109, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.AddContent(110, _content.Donate);
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(111, "\r\n        ");
                __builder3.OpenElement(112, "div");
                __builder3.AddAttribute(113, "class", "mx-6");
                // LanguageSelector gets no OnClick, so changing the language leaves the drawer
                // open, unlike every link above it.
                __builder3.OpenComponent<LanguageSelector>(114);
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
    /// <summary>
    /// Runs from the app bar menu button. Setting the flag is enough: the event's re-render pushes
    /// the new Open value to the drawer.
    /// </summary>
    private void OpenDrawer()
    {
        _open = true;
    }
    /// <summary>
    /// Shared by the drawer's logo link and every nav link inside the drawer. It sets the flag
    /// false so the drawer closes after a choice, and the re-render that follows the click passes
    /// Open = false to MudDrawer.
    /// </summary>
    private void OnLinkClick()
    {
        _open = false;
    }
}
