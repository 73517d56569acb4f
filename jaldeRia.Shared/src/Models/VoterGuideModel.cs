/*
 * Collects what a voter guide shows: address, state, ballot info, districts, partners, alerts and
 * election links, along with the request that produced it. Collections start empty, so callers can
 * add items without null checks.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgCache;
using IVG.Data.Records.VGFinal;
using jaldeRia.Shared.Services.VoterGuide;

namespace jaldeRia.Shared.Models;

public class VoterGuideModel
{
    public NormalizedAddressModel? NormalizedAddress { get; set; }
    public USStateModel? USState { get; set; }
    public BallotInfoModel BallotInfo { get; set; } = new();
    public List<VotingDistrictModel> Districts { get; set; } = new();
    public string ErrorMessage { get; set; } = string.Empty;
    public List<PartnerModel> StatePartners { get; set; } = new();
    /// <summary>
    /// Returns the first partner whose PartnerTypeK is 70, or null if there is none. Every match
    /// has the same type, so the descending sort does not change which one wins.
    /// </summary>
    public PartnerModel? StatePartner { get { return StatePartners.OrderByDescending(x => x.PartnerTypeK).FirstOrDefault(x => x.PartnerTypeK == 70); } }
    public VoterGuideDisplayType VoterGuideDisplayType { get; set; }
    public string AllUserAlert { get; set; } = string.Empty;
    public ElectionLinkRecords ElectionLinks { get; set; } = new ()
    {
        FutureCreatedLinks = new List<ElectionLinkRecord>(),
        FuturePublishedLinks = new List<ElectionLinkRecord>(),
        RecentPublishedLinks = new List<ElectionLinkRecord>(),
        PastPublishedLinks = new List<ElectionLinkRecord>()
    };
    /// <summary>
    /// Because the property is required, each object initializer must assign it, which replaces
    /// this Default-type value.
    /// </summary>
    public required VoterGuideRequestModel VoterGuideRequest { get; set; } = new()
    { VoterGuideRequestType = VoterGuideRequestType.Default }; 
}
