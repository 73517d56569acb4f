/*
 * Async reads of the active partners and of one partner, both nullable.
 */
namespace jaldeRia.Shared.Services.Partner;

public interface IApiPartnerService
{
    Task<IEnumerable<IVG.Data.Models.VG.PartnerModel>?> GetActivePartners(GetPartnersRequest request);
    Task<IVG.Data.Models.VG.PartnerModel?> GetPartner(GetPartnerRequest request);
}
