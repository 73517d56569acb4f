/*
 * Request naming the page whose postcard creative is wanted.
 */
namespace jaldeRia.Shared.Services.PostcardMailing
{
    public class PostcardCreativeRequest
    {
        public string? PageName { get; set; }

    }
}
