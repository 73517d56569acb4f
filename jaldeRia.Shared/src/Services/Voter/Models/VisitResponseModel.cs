/*
 * Holds one visit as returned to callers: the visit and voter keys, partner, referral type, client
 * IP, browser, referring URL, bot flag, culture and an optional subscriber key.
 */
namespace jaldeRia.Shared.Services.Voter.Models
{
    public record VisitResponseModel
    {
        public string? PartnerK { get; set; }

        public int VisitK { get; set; }

        public int VoterK { get; set; }

        public string? ReferralType { get; set; }

        public string? IP { get; set; }

        public string? Browser { get; set; }

        public string? ReferringURL { get; set; }

        public bool IsBot { get; set; }

        public string? Culture { get; set; }

        public int? EmailListSubscriberK { get; set; }
    }
}
