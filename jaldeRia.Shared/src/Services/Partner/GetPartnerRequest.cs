/*
 * Request for one partner by key, with a flag that drops its cached entry.
 */
namespace jaldeRia.Shared.Services.Partner
{
    public class GetPartnerRequest
    {
        public required string PartnerK { get; set; }
        public bool ClearCache { get; set; }
    }
}
