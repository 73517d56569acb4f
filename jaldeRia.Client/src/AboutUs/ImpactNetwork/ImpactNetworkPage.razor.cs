/*
 * Renders the impact network page at "/impact-network" as a fixed list of shared components in a
 * set order. First it sets the browser title and logs the visit against `WebPage.ImpactNetwork`.
 * Then it sets up the timed signup popup and sends partner-branded visitors to "/home". Last come
 * the impact network banner, the signup banner and the donate banner. None of the text comes from
 * fetched content, and every value passed to a child is a constant, so each render produces the
 * same tree.
 */
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.TimedPopup;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace jaldeRia.Client.Components.AboutUs.ImpactNetwork;

[Route("/impact-network")]
public class ImpactNetworkPage : IVG_ComponentBase
{
    /// <summary>
    /// Sequence numbers run 0–21 in source order and must stay stable so that Blazor can match
    /// frames between renders; give any new frame a new number rather than renumbering the existing
    /// ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "iVG - Impact Network")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<LogVisit>(4);
        builder.AddComponentParameter(5, "WebPageK", WebPage.ImpactNetwork);
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n\r\n");

        builder.OpenComponent<TriggeredPopups>(7);
        // The popup gets 15 here, while the become-panelist page passes 30 to the same parameter.
        builder.AddComponentParameter(8, "SignupWaitTime", 15);
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n\r\n");

        // This redirect is placed before the banners in the tree, with "/home" as its `To` target.
        builder.OpenComponent<RedirectIfPartnerBranded>(10);
        builder.AddComponentParameter(11, "To", "/home");
        builder.CloseComponent();
        builder.AddMarkupContent(12, " \r\n\r\n<br>\r\n\r\n");

        builder.OpenComponent<_Shared.ImpactNetworkBanner.ImpactNetworkBanner>(13);
        // Both flags are turned on, so this page asks the banner for its affiliated section and
        // its partner app link.
        builder.AddComponentParameter(14, "ShowAffiliated", true);
        builder.AddComponentParameter(15, "ShowPartnerAppLink", true);
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\r\n\r\n<br>\r\n\r\n");

        builder.OpenComponent<_Shared.SignupBanner.SignupBanner>(17);
        // The location enum value and the "Impact Network Page" reference string tell the signup
        // banner where it is being shown.
        builder.AddComponentParameter(18, "BannerLocation", SignupFormLocation.ImpactNetworkPage);
        builder.AddComponentParameter(19, "Reference", "Impact Network Page");
        builder.CloseComponent();
        builder.AddMarkupContent(20, "\r\n\r\n");

        builder.OpenComponent<_Shared.DonateBanner.DonateBanner>(21);
        builder.CloseComponent();
    }
}
