/*
 * Reads partners directly from the partner repository, filtering with expressions and loading each
 * partner's type navigation alongside.
 */
using AutoMapper;
using IVG.Data.Models.VG;
using IVG.Data.Repositories.VG;
using System.Linq.Expressions;

namespace jaldeRia.Shared.Services.Partner
{
    public class PartnerService : IPartnerService
    {
        private readonly IPartnerRepository _partnerRepository;

        public PartnerService(IPartnerRepository _partnerRepository)
        {
            this._partnerRepository = _partnerRepository;
        }

        public Task<IEnumerable<PartnerModel>> GetActivePartners(GetPartnersRequest request)
        {
            // A null IsActive counts as inactive, and the key comparison lowercases PartnerK, so
            // both "IVG" and "ivg" are left out.
            Expression<Func<IVG.Data.Db.VG.PartnerT, bool>> filter = x => (x.IsActive ?? false) && x.PartnerK.ToLower() != "ivg";

            return _partnerRepository.GetAsync(filter, "PartnerTypeKNavigation");
        }

        public async Task<PartnerModel> GetPartner(GetPartnerRequest request)
        {
            Expression<Func<IVG.Data.Db.VG.PartnerT, bool>> filter = x => x.PartnerK == request.PartnerK;

            // SingleOrDefault yields null when no partner has the key and throws when more than
            // one matches.
            return (await _partnerRepository.GetAsync(filter, "PartnerTypeKNavigation")).SingleOrDefault();
        }

        public async Task<List<int>> GetEndorsedCanKs(string partnerK)
        {
            var canks = await _partnerRepository.GetEndorsedCanKs(partnerK);
           
            return canks;
        }


    }
}
