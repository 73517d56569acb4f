/*
 * Renders a titled grid of partner logos, and clicking any logo opens a PartnerDialog for that
 * partner. BuildRenderTree lays out the heading and one MudItem per entry in Group, and hands each
 * item to RenderLogo. RenderLogo chooses the image component and URL from LogoType, using a
 * "test." URL prefix outside production. OnPartnerClick passes the clicked partner together with
 * this group's Title to the dialog. GetImageClass adds the shared hover-zoom class to every logo.
 */
using IVG.Data.Libs;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ImpactNetworkBanner;

public class ImpactPartnerGroup : IVG_ComponentBase
{
    /// <summary>
    /// Each entry yields one grid item; an empty list renders the heading over an empty grid.
    /// </summary>
    [Parameter] public required List<PartnerModel> Group {get; set;}
    [Parameter] public required string Title {get; set;}
    [Parameter] public required LogoTypeEnum LogoType { get; set; }
    [Parameter] public required string ImageClass { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudContainer>(0);
        builder.AddComponentParameter(1, "Class", "px-6");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<PageHeadingBanner>(3);
            container.AddComponentParameter(4, "Title", Title);
            container.AddComponentParameter(5, "TitleTypography", Typo.h5);
            container.CloseComponent();
            container.AddMarkupContent(6, "\r\n\r\n    ");
            container.OpenComponent<MudGrid>(7);
            container.AddComponentParameter(8, "Justify", Justify.Center);
            container.AddComponentParameter(9, "Spacing", 5);
            container.AddComponentParameter(10, "Class", "mt-1");
            container.AddAttribute(11, "ChildContent", (RenderFragment)(grid =>
            {
                // The foreach variable is fresh on each iteration, so each item's lambda captures
                // its own partner rather than the last one.
                foreach (var partner in Group)
                {
                    // No key is set, so on re-render the items are matched by position in Group.
                    grid.OpenComponent<MudItem>(12);
                    grid.AddComponentParameter(13, "Class", "my-auto");
                    grid.AddAttribute(14, "ChildContent", (RenderFragment)(item => RenderLogo(item, partner)));
                    grid.CloseComponent();
                }
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderLogo(RenderTreeBuilder builder, PartnerModel partner)
    {
        // An empty prefix in production, or "test." otherwise, is passed to every PartnerModel URL
        // helper below.
        var prefix = AppState.HealthInfo.WebStatus.IsProduction ? "" : "test.";
        switch (LogoType)
        {
            // The black-and-white option shows the monochrome logo and swaps to the colour logo on
            // hover, with the click wired through a plain Action.
            case LogoTypeEnum.Bw:
                builder.OpenComponent<ChangeImageOnHover>(15);
                builder.AddComponentParameter(16, "OnClick", new Action(() => OnPartnerClick(partner)));
                builder.AddComponentParameter(17, "Class", GetImageClass());
                builder.AddComponentParameter(18, "DefaultImgSrc", PartnerModel.LogoBwUrl(partner.PartnerK, prefix));
                builder.AddComponentParameter(19, "HoverImgSrc", PartnerModel.LogoColorUrl(partner.PartnerK, prefix));
                builder.CloseComponent();
                break;
            case LogoTypeEnum.Color:
                builder.OpenComponent<MudImage>(20);
                // The EventCallback is created with this component as receiver and opens the
                // dialog for the captured partner.
                builder.AddComponentParameter(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnPartnerClick(partner)));
                builder.AddComponentParameter(22, "Src", PartnerModel.LogoColorUrl(partner.PartnerK, prefix));
                builder.AddComponentParameter(23, "Fluid", true);
                builder.AddComponentParameter(24, "Class", GetImageClass());
                builder.AddComponentParameter(25, "Alt", partner.Text);
                builder.CloseComponent();
                break;
            case LogoTypeEnum.Large:
                builder.OpenComponent<MudImage>(26);
                builder.AddComponentParameter(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnPartnerClick(partner)));
                builder.AddComponentParameter(28, "Src", PartnerModel.LogoLargeUrl(partner.PartnerK, prefix));
                builder.AddComponentParameter(29, "Fluid", true);
                builder.AddComponentParameter(30, "Class", GetImageClass());
                builder.AddComponentParameter(31, "Alt", partner.Text);
                builder.CloseComponent();
                break;
            // Reached only for values outside the three enum members, such as a cast integer, and
            // renders the same as Color.
            default:
                builder.OpenComponent<MudImage>(32);
                builder.AddComponentParameter(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnPartnerClick(partner)));
                builder.AddComponentParameter(34, "Src", PartnerModel.LogoColorUrl(partner.PartnerK, prefix));
                builder.AddComponentParameter(35, "Fluid", true);
                builder.AddComponentParameter(36, "Class", GetImageClass());
                builder.AddComponentParameter(37, "Alt", partner.Text);
                builder.CloseComponent();
                break;
        }
    }

    /// <summary>
    /// Builds the dialog's typed parameters so PartnerDialog receives the clicked partner and the
    /// group Title as its card heading.
    /// </summary>
    private void OnPartnerClick(PartnerModel partner)
    {
        var parameters = new DialogParameters<PartnerDialog>
        {
            { x => x.Partner, partner },
            { x => x.Title,   Title }
        };
        
        var options = new DialogOptions
        {
            CloseButton         = true,
            CloseOnEscapeKey    = true,
            MaxWidth = MaxWidth.Medium
        };

        // The dialog caption is an empty string, so the visible heading comes from Title inside
        // the card. The returned dialog reference is not awaited or kept.
        DialogService.Show<PartnerDialog>("", parameters, options);
    }

    private string GetImageClass()
    {
        // For example, an ImageClass of "w-50" yields "hover-zoom-no-shadow w-50". A null
        // ImageClass concatenates as empty and leaves a trailing space.
        return "hover-zoom-no-shadow " + ImageClass;
    }

    public enum LogoTypeEnum
    {
        /// <summary>
        /// Large is the first member, so an unset LogoTypeEnum value is Large.
        /// </summary>
        Large,
        Color,
        Bw
    }

}
