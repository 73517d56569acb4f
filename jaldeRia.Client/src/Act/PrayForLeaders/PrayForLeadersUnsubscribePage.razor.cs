/*
 * Handles the pray-for-leaders unsubscribe link. OnParametersSetAsync reads the e query parameter,
 * records it in the visit information and passes it to ApiPrayForLeaderService.UnsubscribePfl,
 * keeping the returned address. BuildRenderTree shows a LogVisit component with that extra
 * information, the fetched unsubscribe content with its note filled in through GetNote, an
 * ActBanner limited to the Pray, Church and Neighborhood cards, and a donation banner. Both fields
 * hold their initial empty or null values until the query is processed, and the page renders again
 * with the new values once the async override finishes.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using IVG.Data.Libs.DbEnums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using System.Net;

namespace jaldeRia.Client.Components.Act.PrayForLeaders;

[Route("/pfl-unsubscribe")]
public class PrayForLeadersUnsubscribePage : IVG_ComponentBase
{
    private string _extraVisitInformation = "";
    /// <summary>
    /// Holds the address returned by UnsubscribePfl, not the raw query value; it stays null when no
    /// e parameter is present.
    /// </summary>
    private string _emailAddress;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // ExtraInformation is empty on the first render and carries the unsubscribe address only
        // on renders after OnParametersSetAsync has set it.
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.LogVisit>(0);
        __builder.AddComponentParameter(1, "WebPageK", WebPage.PRAY_FOR_LEADERS_UNSUBSCRIBE);
        __builder.AddComponentParameter(2, "ExtraInformation", _extraVisitInformation);
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n\r\n");
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.FetchContent<PrayForLeadersUnsubscribePageContent>>(4);
        __builder.AddComponentParameter(5, "ComponentK", "PrayForLeadersUnsubscribePageContent");
        __builder.AddAttribute(6, "OkView", (Microsoft.AspNetCore.Components.RenderFragment<PrayForLeadersUnsubscribePageContent>)((pageContext) => (__builder2) => {
            __builder2.OpenComponent<MudBlazor.MudContainer>(7);
            __builder2.AddComponentParameter(8, "MaxWidth", MudBlazor.MaxWidth.Small);
            __builder2.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<MudBlazor.MudPaper>(10);
                __builder3.AddComponentParameter(11, "Class", "pa-8 ma-8");
                __builder3.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudStack>(13);
                    __builder4.AddComponentParameter(14, "Class", "pa-8");
                    __builder4.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.PageHeadingBanner>(16);
                        __builder5.AddComponentParameter(17, "TitleTypography", MudBlazor.Typo.h3);
                        __builder5.AddComponentParameter(18, "Title", pageContext.Title);
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(19, "\r\n                    ");
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(20);
                        __builder5.AddComponentParameter(21, "Typo", MudBlazor.Typo.body1);
                        __builder5.AddComponentParameter(22, "Class", "reset-default");
                        __builder5.AddComponentParameter(23, "Align", MudBlazor.Align.Center);
                        __builder5.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.AddContent(25, GetNote(pageContext).AsMarkupString());
                        }
                        ));
                        __builder5.CloseComponent();
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(26, "\r\n        ");
            __builder2.OpenElement(27, "div");
            __builder2.AddAttribute(28, "class", "py-6 bg-color-primary-500 color-white");
            __builder2.OpenComponent<jaldeRia.Client.Components._Shared.GetInvolved.ActBanner>(29);
            // Title and Blurb are passed empty, while CardsToDisplay picks the Pray, Church and
            // Neighborhood cards and ButtonStyle passes white as the button color on the
            // primary-colored strip.
            __builder2.AddComponentParameter(30, "Title", "");
            __builder2.AddComponentParameter(31, "Blurb", "");
            __builder2.AddComponentParameter(32, "CardsToDisplay", new jaldeRia.Client.Components._Shared.GetInvolved.ActType[] { jaldeRia.Client.Components._Shared.GetInvolved.ActType.Pray, jaldeRia.Client.Components._Shared.GetInvolved.ActType.Church, jaldeRia.Client.Components._Shared.GetInvolved.ActType.Neighborhood });
            __builder2.AddComponentParameter(33, "ButtonStyle", "color: white;");
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(34, "\r\n");
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.DonateBanner.DonateBanner>(35);
        __builder.CloseComponent();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        
        // ToAbsoluteUri gives a Uri whose Query part QueryHelpers.ParseQuery decodes into
        // key-value pairs; a URL without an e parameter leaves both fields unchanged and calls no
        // service.
        var uri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);

        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("e", out var email))
        {
            _extraVisitInformation = $"Email address of unsubscribe: {email}";
            // The StringValues found for e converts to a single string, joining repeated e values
            // with commas. This runs on every parameter set, so each one sends another unsubscribe
            // call with the same address.
            _emailAddress = await ApiPrayForLeaderService.UnsubscribePfl(email!);
        }
    }

    private string GetNote(PrayForLeadersUnsubscribePageContent content)
    {
        // The address is HTML-encoded because the note then passes through AsMarkupString for
        // display, so characters such as < or & in it show as text rather than markup; it is
        // passed with the [[email]] tag to Const.ReplacementTags.Replace together with the note.
        // Before any address is known, WebUtility.HtmlEncode returns the null value unchanged.
        return Const.ReplacementTags.Replace(content.UnsubscribeNote, WebUtility.HtmlEncode(_emailAddress), "[[email]]");
    }
}
