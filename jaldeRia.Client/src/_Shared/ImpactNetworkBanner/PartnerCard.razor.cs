/*
 * Shows one partner's details: a logo, a heading, a blurb and a link to the partner's site that
 * opens in a new tab. FetchContent loads PartnerCardContent under the key "PartnerCardContent",
 * and the OkView fragment renders once that content is available, taking its link text from
 * VisitWebsite. GetPartnerUrl picks the colour or large logo from the partner's type and adds the
 * "test." prefix outside production.
 */
using IVG.Data.Libs;
using DbEnums = IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ImpactNetworkBanner;

public class PartnerCard : IVG_ComponentBase
{
    [Parameter] public required PartnerModel Partner { get; set; }
    [Parameter] public required string       Title   { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FetchContent<PartnerCardContent>>(0);
        builder.AddComponentParameter(1, "ComponentK", "PartnerCardContent");
        // The content argument is only used for the link text; everything else comes from the
        // Partner and Title parameters.
        builder.AddAttribute(2, "OkView", (RenderFragment<PartnerCardContent>)(content => view =>
        {
            view.OpenComponent<MudStack>(3);
            view.AddComponentParameter(4, "AlignItems", AlignItems.Center);
            view.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudImage>(6);
                stack.AddComponentParameter(7, "Src", GetPartnerUrl());
                stack.AddComponentParameter(8, "Fluid", true);
                stack.CloseComponent();
                stack.AddMarkupContent(9, "\r\n\r\n            ");
                stack.OpenComponent<PageHeadingBanner>(10);
                stack.AddComponentParameter(11, "Title", Title);
                stack.AddComponentParameter(12, "TitleTypography", Typo.h2);
                stack.CloseComponent();
                stack.AddMarkupContent(13, "\r\n\r\n            ");
                stack.OpenComponent<MudText>(14);
                stack.AddComponentParameter(15, "Typo", Typo.body1);
                stack.AddComponentParameter(16, "Align", Align.Center);
                stack.AddComponentParameter(17, "Class", "py-6");
                stack.AddAttribute(18, "ChildContent", (RenderFragment)(text =>
                {
                    // The blurb goes through AsMarkupString before being added inside a centred
                    // body1 text.
                    text.AddContent(19, Partner.PartnerBlurb.AsMarkupString());
                }));
                stack.CloseComponent();
                stack.AddMarkupContent(20, "\r\n\r\n            ");
                stack.OpenComponent<MudLink>(21);
                stack.AddComponentParameter(22, "Href", Partner.HomeUrl);
                stack.AddComponentParameter(23, "Target", "_blank");
                stack.AddAttribute(24, "ChildContent", (RenderFragment)(link =>
                {
                    link.AddContent(25, content.VisitWebsite);
                }));
                stack.CloseComponent();
            }));
            view.CloseComponent();
        }));
        builder.CloseComponent();
    }
    
    private string GetPartnerUrl()
    {
        // Stays empty for any partner type not listed below, so the MudImage then gets an empty
        // Src.
        var imgSrc = "";
        // PartnerTypeK is cast to the database enum; campaign types use the colour logo, while
        // media, ad and other types use the large logo.
        switch ((DbEnums.PartnerType)Partner.PartnerTypeK)
        {
            case DbEnums.PartnerType.HoldCampaign:
            case DbEnums.PartnerType.BannerCampaign:
                imgSrc = PartnerModel.LogoColorUrl(Partner.PartnerK, AppState.HealthInfo.WebStatus.IsProduction ? "" : "test.");
                break;
            case DbEnums.PartnerType.ProvideMedia:
            case DbEnums.PartnerType.OfferAd:
            case DbEnums.PartnerType.Other:
                imgSrc = PartnerModel.LogoLargeUrl(Partner.PartnerK, AppState.HealthInfo.WebStatus.IsProduction ? "" : "test.");
                break;
        }        
        return imgSrc;
    }
}
