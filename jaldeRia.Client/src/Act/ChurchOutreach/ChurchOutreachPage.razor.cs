/*
 * Renders the church outreach page, reachable through three routes, as a fixed render tree. The
 * tree holds a browser title, a visit logger and timed popups, then a FetchContent block whose
 * OkView lays out hero, heading, downloads and act banners from a ChurchOutreachPageContent
 * object, and finally signup and donate banners. The OkView fragment calls MakeDownloadsList each
 * time it runs. That method points every item at a file whose name gets a language suffix from
 * _languageSuffice, based on the current voter's culture. AppState, inherited from the base
 * component, supplies both the voter and the site prefix used in every download address.
 */
namespace jaldeRia.Client.Components.Act.ChurchOutreach;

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

[Route("/act/church")]
[Route("/act/church-outreach")]
[Route("/church-outreach")]
public class ChurchOutreachPage : IVG_ComponentBase
{
    
    /// <summary>
    /// Each Open/Add call carries a sequence number that must be a fixed literal, unique within
    /// this method, so Blazor's diffing can match frames between renders; numbers rise in source
    /// order and must never be computed at runtime or reused.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 => {
            __builder2.AddContent(2, "iVG - Church Outreach");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n\r\n");
        __builder.OpenComponent<LogVisit>(4);
        __builder.AddComponentParameter(5, "WebPageK", (object) WebPage.ChurchOutreach);
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        __builder.OpenComponent<TriggeredPopups>(7);
        __builder.AddComponentParameter(8, "SignupWaitTime", (object) 30);
        __builder.CloseComponent();
        __builder.AddMarkupContent(9, "\r\n\r\n");
        
        // ComponentK is the literal "ChurchOutreachPageContent", equal to
        // ChurchOutreachPageContent.Id, and the type argument names the same class; keep the key
        // and the type in step when either is renamed.
        __builder.OpenComponent<FetchContent<ChurchOutreachPageContent>>(10);
        __builder.AddComponentParameter(11, "ComponentK", (object) "ChurchOutreachPageContent");
        // OkView is a RenderFragment<T> that receives the content object as PageContent, and the
        // banners below read their text from it, so most of the page's visible copy comes from
        // that object rather than from literals here.
        __builder.AddAttribute(12, "OkView", (RenderFragment<ChurchOutreachPageContent>)((PageContent) => (__builder2 => {
            __builder2.OpenComponent<MudStack>(13);
            __builder2.AddComponentParameter(14, "Justify", (object) (Justify?) Justify.Center);
            __builder2.AddComponentParameter(15, "Spacing", (object) 8);
            __builder2.AddComponentParameter(16, "Class", (object) "mb-10");
            __builder2.AddAttribute(17, "ChildContent", (RenderFragment)(__builder3 => {
                
                __builder3.OpenComponent<SharedActHeroBanner>(18);
                __builder3.AddComponentParameter(19, "ImageSrc", (object) "/images/act/ChurchOutreachHero.jpg");
                __builder3.AddComponentParameter(20, "Title", (object) PageContent.Title);
                __builder3.AddComponentParameter(21, "Subtext", (object) PageContent.BannerSubtext);
                __builder3.AddComponentParameter(22, "HideSubtextOnSmall", (object) true);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(23, "\r\n\r\n             ");

                __builder3.OpenComponent<PageHeadingBanner>(24);
                __builder3.AddComponentParameter(25, "Title", (object) PageContent.Heading);
                __builder3.AddComponentParameter(26, "TitleTypography", (object) Typo.h2);
                __builder3.AddComponentParameter(27, "Description", (object) PageContent.MainContents);
                __builder3.AddComponentParameter(28, "DescriptionMaxWidth", (object) MaxWidth.Medium);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(29, "\r\n\r\n             ");
                
                __builder3.OpenComponent<DownloadsBanner>(30);
                __builder3.AddComponentParameter(31, "Heading", (object) PageContent.DownloadsHeading);
                // A new list is built on every render of this fragment, and its order is the order
                // in which the items reach DownloadsBanner.
                __builder3.AddComponentParameter(32, "DownloadBannerItems", (object) MakeDownloadsList(PageContent));
                __builder3.AddComponentParameter(33, "DownloadText", (object) PageContent.Download);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(34, "\r\n\r\n             ");
                // The gray, vertically padded wrapper div holds only
                // OtherMaterialsAvailableBanner, which receives no parameters.
                __builder3.OpenElement(35, "div");
                __builder3.AddAttribute(36, "class", "mud-background-gray py-6");
                
                __builder3.OpenComponent<OtherMaterialsAvailableBanner>(37);
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(38, "\r\n\r\n         ");
            
            __builder2.OpenComponent<ActBanner>(39);
            __builder2.AddComponentParameter(40, "WithFlag", (object) true);
            __builder2.AddComponentParameter(41, "ButtonStyle", (object) "color:white;");
            __builder2.AddComponentParameter(42, "Title", (object) PageContent.ActBannerHeading);
            __builder2.AddComponentParameter(43, "Quotation", (object) PageContent.Quotation);
            __builder2.AddComponentParameter(44, "QuotationAuthor", (object) PageContent.QuotationAuthor);
            // Three cards are listed, none of them ActType.Church, the act this page itself
            // covers.
            __builder2.AddComponentParameter(45, "CardsToDisplay", (object) 
                new []{ ActType.Neighborhood, ActType.Panelist, ActType.Partner }
            );
            __builder2.CloseComponent();
        })));
        // LoadingView is a second fragment given to the same FetchContent, holding only a
        // DefaultLoadingView with Height 300.
        __builder.AddAttribute(46, "LoadingView", (RenderFragment)(__builder2 => {
            __builder2.OpenComponent<DefaultLoadingView>(47);
            __builder2.AddComponentParameter(48, "Height", (object) (int?) 300);
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(49, "\r\n\r\n ");
        // SignupBanner and DonateBanner sit outside FetchContent, so they are rendered whichever
        // of its fragments is showing.
        __builder.OpenComponent<SignupBanner>(50);
        __builder.AddComponentParameter(51, "BannerLocation", (object) SignupFormLocation.ChurchOutreach);
        __builder.AddComponentParameter(52, "Reference", (object) "Church Outreach Page");
        __builder.CloseComponent();
        __builder.AddMarkupContent(53, "\r\n\r\n ");
        __builder.OpenComponent<DonateBanner>(54);
        __builder.CloseComponent();
    }
    
#nullable enable

    /// <summary>
    /// Returns "_ES" when the voter's culture, lowered, is "es-us", and "" otherwise, including
    /// when there is no voter or no culture. For example, "ES-US" lowers to "es-us" and yields
    /// "_ES", while "en-us" yields "". It is re-evaluated on every read.
    /// </summary>
    private string _languageSuffice => (AppState.Voter?.mrCulture ?? "").ToLower() == "es-us" ? "_ES" : "";

    private List<DownloadsBanner.ItemProps> MakeDownloadsList(ChurchOutreachPageContent pageContent) => new()
    {
        new DownloadsBanner.ItemProps()
        {
            // The suffix goes before the extension, so a voter with culture es-us and an empty
            // SitePrefix gets Church_Presentation_ES.pptx rather than Church_Presentation.pptx.
            Title = pageContent.ChurchSlides, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/Brochures/Church_Presentation{_languageSuffice}.pptx",
            ImageUrl = "images/act/ChurchSlides.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.PrayerGuide, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/Brochures/Prayer-Guide-for-Electing-Righteous-Rulers{_languageSuffice}.pdf",
            ImageUrl = "images/act/PrayerGuide.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.SevenDuties, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordeVik.com/7_Duties_Booklet{_languageSuffice}.pdf",
            ImageUrl = "images/act/SevenDuties.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.ChurchBulletinInsert, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/Brochures/BulletinInsert_Generic{_languageSuffice}.pdf",
            ImageUrl = "images/act/ChurchBulletin.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.LetterFromAttorney, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/legal/tordeVik_LegalCounsel_Letter{_languageSuffice}.pdf",
            ImageUrl = "images/act/LetterFromAtty.jpg",
        },
        new DownloadsBanner.ItemProps()
        {
            Title = pageContent.RightOfTheChurch, 
            LinkUrl = $"https://{AppState.SitePrefix}docs.tordevik.com/brochures/Know-Your-Rights-Church-Handout{_languageSuffice}.pdf",
            ImageUrl = "images/act/KnowYourRights.jpg",
        },
    };
}
