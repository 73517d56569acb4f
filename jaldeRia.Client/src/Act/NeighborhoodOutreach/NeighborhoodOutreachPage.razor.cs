/*
 * Builds the neighborhood outreach page, mapped to three routes, as a fixed render tree in the
 * same order as the church page. The tree holds a browser title, visit logging, popups, and a
 * FetchContent block that renders hero, heading, downloads and act banners from a
 * NeighborhoodOutreachPageContent, followed by signup and donate banners. The download items come
 * from MakeDownloadsList, called inside the OkView fragment. Each address takes the site prefix
 * from AppState and a language suffix from _languageSuffice. The class declares no fields of its
 * own, so each value is read from the content object or AppState when the tree is built.
 */
namespace jaldeRia.Client.Components.Act.NeighborhoodOutreach;

using System.Collections.Generic;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.DonateBanner;
using jaldeRia.Client.Components._Shared.GetInvolved;
using jaldeRia.Client.Components._Shared.SignupBanner;
using jaldeRia.Client.Components._Shared.TimedPopup;
using IVG.Data.Libs.DbEnums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

[Route("/neighborhood-outreach")]
[Route("/act/neighborhood")]
[Route("/act/neighborhood-outreach")]
public class NeighborhoodOutreachPage : IVG_ComponentBase
{
    
    /// <summary>
    /// Sequence numbers run as literals from 0 to 52 in source order; a newly inserted frame needs
    /// a number no other frame in this method uses, because Blazor's diff relies on them staying
    /// constant between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 => {
            __builder2.AddContent(2, "iVG - Neighborhood Outreach");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n\r\n");
        __builder.OpenComponent<LogVisit>(4);
        __builder.AddComponentParameter(5, "WebPageK", (object) WebPage.NeighborhoodOutreach);
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        __builder.OpenComponent<TriggeredPopups>(7);
        __builder.AddComponentParameter(8, "SignupWaitTime", (object) 30);
        __builder.CloseComponent();
        __builder.AddMarkupContent(9, "\r\n\r\n");
        
        // The ComponentK literal matches the name of the type argument; keep both in step when
        // renaming.
        __builder.OpenComponent<FetchContent<NeighborhoodOutreachPageContent>>(10);
        __builder.AddComponentParameter(11, "ComponentK", (object) "NeighborhoodOutreachPageContent");
        // The fragment is a lambda taking PageContent and returning a RenderFragment; its nested
        // builders write deeper levels of the same tree, and their sequence numbers keep counting
        // on from the outer ones.
        __builder.AddAttribute(12, "OkView", (RenderFragment<NeighborhoodOutreachPageContent>)((PageContent) => (__builder2 => {
            __builder2.OpenComponent<MudStack>(13);
            __builder2.AddComponentParameter(14, "Justify", (object) (Justify?) Justify.Center);
            __builder2.AddComponentParameter(15, "Spacing", (object) 8);
            __builder2.AddComponentParameter(16, "Class", (object) "mb-10");
            __builder2.AddAttribute(17, "ChildContent", (RenderFragment)(__builder3 => {
                
                // Only ImageSrc and Title are passed to the hero banner; no Subtext parameter is
                // set here.
                __builder3.OpenComponent<SharedActHeroBanner>(18);
                __builder3.AddComponentParameter(19, "ImageSrc", (object) "/images/act/NeighborhoodHero.jpg");
                __builder3.AddComponentParameter(20, "Title", (object) PageContent.Title);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(21, "\r\n\r\n            ");
                
                __builder3.OpenComponent<PageHeadingBanner>(22);
                __builder3.AddComponentParameter(23, "Title", (object) PageContent.Heading);
                __builder3.AddComponentParameter(24, "TitleTypography", (object) Typo.h2);
                __builder3.AddComponentParameter(25, "DescriptionMaxWidth", (object) MaxWidth.Medium);
                __builder3.AddComponentParameter(26, "Description", (object) PageContent.MainContents);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(27, "\r\n\r\n            ");
                
                __builder3.OpenComponent<DownloadsBanner>(28);
                __builder3.AddComponentParameter(29, "Heading", (object) PageContent.DownloadsHeading);
                // MakeDownloadsList runs each time this fragment renders and returns a fresh
                // five-item list built from the culture and prefix read at that moment.
                __builder3.AddComponentParameter(30, "DownloadBannerItems", (object) MakeDownloadsList(PageContent));
                __builder3.AddComponentParameter(31, "DownloadText", (object) PageContent.Download);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(32, "\r\n\r\n            ");
                __builder3.OpenElement(33, "div");
                __builder3.AddAttribute(34, "class", "mud-background-gray py-6");
                
                // OtherMaterialsAvailableBanner gets no parameters and sits alone in a gray,
                // vertically padded div.
                __builder3.OpenComponent<OtherMaterialsAvailableBanner>(35);
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(36, "\r\n\r\n        ");
            
            __builder2.OpenComponent<ActBanner>(37);
            __builder2.AddComponentParameter(38, "WithFlag", (object) true);
            __builder2.AddComponentParameter(39, "ButtonStyle", (object) "color:white;");
            __builder2.AddComponentParameter(40, "Title", (object) PageContent.ActBannerHeading);
            __builder2.AddComponentParameter(41, "Quotation", (object) PageContent.Quotation);
            __builder2.AddComponentParameter(42, "QuotationAuthor", (object) PageContent.QuotationAuthor);
            __builder2.AddComponentParameter(43, "CardsToDisplay", (object) 
                new []{ ActType.Church, ActType.Panelist, ActType.Partner }
            );
            __builder2.CloseComponent();
        })));
        // Given to FetchContent as LoadingView alongside OkView; it holds only a
        // DefaultLoadingView with Height 300.
        __builder.AddAttribute(44, "LoadingView", (RenderFragment)(__builder2 => {
            __builder2.OpenComponent<DefaultLoadingView>(45);
            __builder2.AddComponentParameter(46, "Height", (object) (int?) 300);
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(47, "\r\n\r\n");
        // Rendered after FetchContent closes, outside both of its fragments; the
        // NeighborhoodOutreach form location and the Reference string set this signup banner apart
        // from the church page's.
        __builder.OpenComponent<SignupBanner>(48);
        __builder.AddComponentParameter(49, "BannerLocation", (object) SignupFormLocation.NeighborhoodOutreach);
        __builder.AddComponentParameter(50, "Reference", (object) "Neighborhood Outreach Page");
        __builder.CloseComponent();
        __builder.AddMarkupContent(51, "\r\n\r\n");
        __builder.OpenComponent<DonateBanner>(52);
        __builder.CloseComponent();
    }

#nullable enable

    /// <summary>
    /// Yields "_ES" only for a culture of es-us in any letter case, else ""; a missing Voter or
    /// mrCulture falls back through ?? to "", which is not es-us, so the unsuffixed file names are
    /// used. For example, "es-US" gives "_ES" and "es-mx" gives "".
    /// </summary>
    private string _languageSuffice => (AppState.Voter?.mrCulture ?? "").ToLower() == "es-us" ? "_ES" : "";

    /// <summary>
    /// Creates five items, each joining a caption from the content object, a download address and a
    /// relative thumbnail path; the list is new on each call and ordered as written.
    /// </summary>
    private List<DownloadsBanner.ItemProps> MakeDownloadsList(NeighborhoodOutreachPageContent pageContent) => new()
    {
        new DownloadsBanner.ItemProps()
        {
            // With SitePrefix empty and a voter with culture es-us, this address ends in
            // Postcard-For-Print_Generic_ES.pdf; for other cultures it ends in
            // Postcard-For-Print_Generic.pdf.
            Title = pageContent.PostCards, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/brochures/Postcard-For-Print_Generic{_languageSuffice}.pdf",
            ImageUrl = "images/act/PostCards.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.Flyers, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/brochures/Flyer_Generic{_languageSuffice}.pdf",
            ImageUrl = "images/act/Flyers.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.DoorHangers, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/brochures/Door_Hanger_Generic{_languageSuffice}.pdf",
            ImageUrl = "images/act/DoorHangers.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.BusinessCard, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/brochures/BusinessCard{_languageSuffice}.pdf",
            ImageUrl = "images/act/BusinessCardDownload.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.YardSign, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/brochures/IVG_YardSign{_languageSuffice}.pdf",
            ImageUrl = "images/act/YardSignDownload.jpg",
        },
    };
}
