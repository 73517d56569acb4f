/*
 * Request for all active partners; ClearCache drops the cached list first.
 */
namespace jaldeRia.Shared.Services.Partner
{
    public class GetPartnersRequest
    {
        public bool ClearCache { get; set; }
    }
}
