/*
 * Holds a voter's key with partner, referral type, culture and an optional visit key, plus an
 * address flag; partner and culture start from fixed defaults.
 */
namespace jaldeRia.Shared.Services.Voter.Models
{
    public record VoterResponseModel
    {
        public static int NullVoterK;

        public int VoterK { get; set; }

        public string mrPartnerK { get; set; } = "iVG";

        public string mrReferralType { get; set; } = string.Empty;

        public string mrCulture { get; set; } = "en-US";

        public int? mrVisitK { get; set; }

        public bool HasAddress { get; set; }
    }
}
