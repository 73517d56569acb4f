/*
 * Holds a banner's heading and call-to-action text as IContents; the constant Id is the class
 * name.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.Act;

public class OtherMaterialsAvailableBannerContent : IContents
{
    public const string Id = nameof(OtherMaterialsAvailableBannerContent);

    public required string Heading { get; set; }
    public required string CallToAction { get; set; }
}
