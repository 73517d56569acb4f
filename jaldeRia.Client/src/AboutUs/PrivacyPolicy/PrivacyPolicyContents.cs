/*
 * Content record for the privacy policy page, holding the page title and its body text.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.AboutUs.PrivacyPolicy;

public class PrivacyPolicyContents : IContents
{
    public const string Id = nameof(PrivacyPolicyContents);

    public required string Title { get; set; }

    public required string Body { get; set; }
}
