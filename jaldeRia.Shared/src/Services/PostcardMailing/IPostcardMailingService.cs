/*
 * Declares the same two postcard reads as IApiPostcardMailingService, with identical signatures.
 */
namespace jaldeRia.Shared.Services.PostcardMailing;

public interface IPostcardMailingService
{
    Task<IVG.Data.Models.VG.PostCardCreativeModel?> GetCreative(PostcardCreativeRequest request);
    Task<IVG.Data.Models.VG.PostCardMailingAddressModel?> GetPostcardMailingAddress(PostcardMailingAddressRequest request);
}
