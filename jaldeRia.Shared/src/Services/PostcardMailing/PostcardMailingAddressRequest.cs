/*
 * Request identifying one postcard mailing address by key.
 */
namespace jaldeRia.Shared.Services.PostcardMailing
{
    public class PostcardMailingAddressRequest
    {
        public int PostCardMailingAddressK { get; set; }

    }
}
