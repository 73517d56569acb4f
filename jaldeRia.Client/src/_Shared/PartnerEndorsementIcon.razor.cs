/*
 * Supplies an endorsement check for one candidate and partner: GetIsPartnerEndorsedRequest copies
 * PartnerK and the candidate's CanK into the given request, overwriting any values it held, and
 * returns the election service's answer.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Records.VGFinal;
using IVG.Data.Libs.Extensions;
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Services.Election;

namespace jaldeRia.Client.Components._Shared
{
    public partial class PartnerEndorsementIcon : IVG_ComponentBase
    {
        [Parameter] public required string PartnerK { get; set; }
        [Parameter] public required ICandidateBasic Candidate { get; set; }
        public GetIsPartnerEndorsedRequest Request { get; set; } = new();

        private async Task<bool> GetIsPartnerEndorsedRequest(GetIsPartnerEndorsedRequest request)
        {
            request.PartnerK = PartnerK;
            request.CanK = Candidate.CanK;

            return await ApiElectionService.IsCandidateEndorsedByPartner(request);
        }
    }
}
