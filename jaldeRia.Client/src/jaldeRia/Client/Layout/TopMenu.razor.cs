/*
 * Top menu component that, on initialization, fetches the partner record for the current voter's
 * partner key and computes that partner's banner logo URL, keeping both in fields.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Services.Partner;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Layout;


public partial class TopMenu : IVG_ComponentBase
{
    [CascadingParameter] private MainLayoutContent _content { get; set; }

    private string           _logoUrl;
    private PartnerModel _partner;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        Logger.LogEntryExit(this);

        var response = await ApiPartnerService.GetPartner(new GetPartnerRequest() { PartnerK = AppState.Voter.mrPartnerK });

        _partner = response;

        // Built from the voter's partner key and culture rather than from the fetched response.
        _logoUrl = PartnerModel.LogoBannerUrl(AppState.Voter.mrPartnerK, "", AppState.MrCulture);

    }
}
