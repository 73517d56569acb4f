/*
 * Async reads of a postcard creative and a postcard mailing address, each with its own request
 * type and each nullable.
 */
namespace jaldeRia.Shared.Services.PostcardMailing;

public interface IApiPostcardMailingService
{
    Task<IVG.Data.Models.VG.PostCardCreativeModel?> GetCreative(PostcardCreativeRequest request);
    Task<IVG.Data.Models.VG.PostCardMailingAddressModel?> GetPostcardMailingAddress(PostcardMailingAddressRequest request);
}
