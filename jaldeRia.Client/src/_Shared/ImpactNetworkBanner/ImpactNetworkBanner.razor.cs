/*
 * Sorts partner records into display groups for a banner, builds uppercase level titles for those
 * groups, and navigates to the impact network page when a button is clicked. MakeGroups drops one
 * partner key, puts another key into the parent group whatever its type, and buckets the rest by
 * numeric type code. Each time parameters are set, the request's cache flag is refreshed from
 * application state.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace jaldeRia.Client.Components._Shared.ImpactNetworkBanner;

public partial class ImpactNetworkBanner : IVG_ComponentBase
{
    [Parameter]
    public required bool ShowAffiliated { get; set; }

    [Parameter]
    public required bool ShowPartnerAppLink { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // Runs after the base handler so the request always reflects the current application-wide
        // cache setting.
        _request.ClearCache = AppStateProvider.ClearCache;
    }

    private static PartnerGroups MakeGroups(IEnumerable<PartnerModel> partners)
    {
        var groups = new PartnerGroups();
        foreach (var partner in partners)
        {

            if (partner.PartnerK.ToLower() == "privemex")
            {
                continue;
            }

            // This check comes before the type switch, so this partner lands only in ParentGroup,
            // even if its type code is 70, 60, 40 or 30.
            if (partner.PartnerK.ToUpper() == "AFAACTION")
            {
                groups.ParentGroup.Add(partner);
                continue;
            }

            switch (partner.PartnerTypeK)
            {
                case 70:
                    groups.FreedomGroup.Add(partner);
                    break;
                case 60:
                    groups.PatriotGroup.Add(partner);
                    break;
                case 40:
                    groups.MinutemanGroup.Add(partner);
                    break;
                case 30:
                    groups.AffiliatedGroup.Add(partner);
                    break;
                // Any type code outside the four listed ones is left out of every group.
                default:
                    continue;
            }
        }
        return groups;
    }

    /// <summary>
    /// For a group with one partner whose type text is "Gold Partner", the result is "GOLD " plus
    /// PartnerSingular in uppercase; two or more use PartnerPlural instead.
    /// </summary>
    private string GetPartnerLevelTitle(List<PartnerModel> partnerGroup, ImpactNetworkBannerContents contents)
    {
        if (partnerGroup.Count == 0)
        {
            return string.Empty;
        }

        if (partnerGroup.Count == 1)
        {
            return $"{partnerGroup.First().PartnerType.Text.ToUpper().Replace(" PARTNER", "")} {contents.PartnerSingular.ToUpper()}";
        }

        return $"{partnerGroup.First().PartnerType.Text.ToUpper().Replace(" PARTNER", "")} {contents.PartnerPlural.ToUpper()}";
    }

    private record PartnerGroups
    {
        public List<PartnerModel> AffiliatedGroup = new();
        public List<PartnerModel> MinutemanGroup = new();
        public List<PartnerModel> PatriotGroup = new();
        public List<PartnerModel> FreedomGroup = new();
        public List<PartnerModel> ParentGroup = new();

    }

    readonly Shared.Services.Partner.GetPartnersRequest _request = new();

    public async Task OnButtonClicked(MouseEventArgs args)
    {
        NavigationManager.NavigateTo("/impact-network");
    }
}
