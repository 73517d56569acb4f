/*
 * Reads postcard creatives and mailing addresses from the postcard mailing repository using
 * expression filters. A creative lookup prefers the newest active creative for the requested page
 * and falls back to the newest active creative of any page.
 */
using AutoMapper;
using IVG.Data.Db.VG;
using IVG.Data.Models.VG;
using IVG.Data.Repositories.VG;
using jaldeRia.Shared.Utilities;
using System.Linq.Expressions;

namespace jaldeRia.Shared.Services.PostcardMailing
{
    public class PostcardMailingService : IPostcardMailingService
    {
        private ILogger<PostcardMailingService> _logger;
        private readonly IPostCardMailingRepository _postcardMailingRepository;

        public PostcardMailingService(ILogger<PostcardMailingService> logger, IPostCardMailingRepository postcardMailingRepository)
        {
            _logger = logger;
            _postcardMailingRepository = postcardMailingRepository;
        }

        public async Task<PostCardCreativeModel> GetCreative(PostcardCreativeRequest request)
        {
            _logger.LogEntryExit();

            ArgumentNullException.ThrowIfNull("request", "nameof(request)");

            PostCardCreativeModel? pcc = null;

            // Both sides of the page name are lowercased, so "Home" matches "home"; only active
            // creatives qualify.
            List<Expression<Func<PostCardCreativeT, bool>>> filterList = new()
            {
                x => x.PostcardPagenamKNavigation.Text.ToLower() == request.PageName.ToLower() && x.IsActive == true
            };

            // Comma-separated navigation paths handed to the repository with the filter, covering
            // the page name and the landing page's premium type.
            var includeProperties = "PostcardPagenamKNavigation,PostCardLandingPageKNavigation.PostCardPremiumKNavigation.PostCardPremiumTypeKNavigation";

            // When the page has several active creatives, the one with the latest CreatedDateTime
            // wins.
            pcc = (await _postcardMailingRepository.GetAsync(filterList, includeProperties)).OrderByDescending(x => x.CreatedDateTime).FirstOrDefault<PostCardCreativeModel>();


            // The list is reused: clearing it drops the page condition, so any active creative can
            // be chosen. pcc stays null only when no active creative exists at all.
            if (pcc == null)
            {
                filterList.Clear();
                filterList.Add(x => x.IsActive == true);
                pcc = (await _postcardMailingRepository.GetAsync(filterList, includeProperties)).OrderByDescending(x => x.CreatedDateTime).FirstOrDefault();
            }

            return pcc;
        }

        public async Task<PostCardMailingAddressModel> GetPostcardMailingAddress(PostcardMailingAddressRequest request)
        {
            _logger.LogEntryExit();

            ArgumentNullException.ThrowIfNull("request", "nameof(request)");

            var filterList = new List<Expression<Func<PostCardMailingAddressT, bool>>> {
                x => x.PostCardMailingAddressK == request.PostCardMailingAddressK
            };

            // The empty include string asks for no related data; FirstOrDefault returns null when
            // no row has the key.
            return (await _postcardMailingRepository.GetAsync(filterList, "")).FirstOrDefault();
        }
    }

}
