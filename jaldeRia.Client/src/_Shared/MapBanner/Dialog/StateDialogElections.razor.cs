/*
 * Takes a title and a state's election records and builds each record's voter-guide link. The link
 * is address-specific when an address-based voter guide is present.
 */
using IVG.Data.Records.VGFinal;

using jaldeRia.Client.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Utilities;
using jaldeRia.Shared.Utilities.Const;
using jaldeRia.Shared.Services.VoterGuide;

using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.MapBanner.Dialog;

public partial class StateDialogElections
{
    [Parameter] public required string Title { get; set; }

    [Parameter] public required IEnumerable<ElectionLinkRecord> StateResults { get; set; }

    [Parameter] public VoterGuideModel? VoterGuide { get; set; }

    [Parameter] public bool CenterLinks { get; set; }


    /// <summary>
    /// The address route is used only when all three checks hold: a voter guide exists, its request
    /// type is Address, and it has a normalized address. In any other case, such as a null
    /// VoterGuide, the plain election route is used.
    /// </summary>
    private string GetLink(ElectionLinkRecord election)
    {
        string link = "";

        if (VoterGuide is not null
            && VoterGuide.VoterGuideRequest.VoterGuideRequestType == VoterGuideRequestType.Address
            && VoterGuide.NormalizedAddress is not null)
        {
            link = PageRoute.GetElectionVoterGuideForAddressRoute(election.ElecK, VoterGuide.NormalizedAddress.NormalizedAddress);
        }
        else
        {
            link = PageRoute.GetElectionVoterGuideRoute(election.ElecK);
        }
        return link;
    }

}
