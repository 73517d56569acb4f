/*
 * Form data for a Pray for Leaders signup, posted as the body of the subscription call.
 */
using IVG.Data.Models.PFL;
using IVG.Data.Models.VgCache;
using System.Text.Json.Serialization;

namespace jaldeRia.Shared.Services.PrayForLeaders
{
    public class PrayForLeadersFormModel
    {
        public int VoterK { get; set; } 
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        /// <summary>
        /// Defaults to "iVG", which ignoring case is the key that PartnerService leaves out of the
        /// active partner list.
        /// </summary>
        public string PartnerK { get; set; } = "iVG";
        public string VotingAddress { get; set; } = "";
        public string EmailAddress { get; set; } = "";
        public string HowDidYouHear { get; set; } = "";
        public string AdditionalInformation { get; set; } = "";


        public NormalizedAddressModel NormalizedAddress { get; set; }
        public byte HowFoundK { get; set; }

        public HowFoundModel HowFound { get; set; }


        /// <summary>
        /// JsonIgnore keeps this property out of System.Text.Json serialization.
        /// </summary>
        [JsonIgnore]
        public string be1f891e6a0 { get; set; }
    }
}
