/*
 * The same partner reads as IApiPartnerService, plus GetEndorsedCanKs, which returns a List of int
 * for a partnerK string.
 */
namespace jaldeRia.Shared.Services.Partner;

public interface IPartnerService
{
    Task<IEnumerable<IVG.Data.Models.VG.PartnerModel>?> GetActivePartners(GetPartnersRequest request);
    Task<IVG.Data.Models.VG.PartnerModel?> GetPartner(GetPartnerRequest request);
    Task<List<int>> GetEndorsedCanKs(string partnerK);
}
