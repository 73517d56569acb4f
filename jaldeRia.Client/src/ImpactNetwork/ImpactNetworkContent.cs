/*
 * Content record for the impact network section. Its title, blurb and parent-organization label
 * have defaults in code that apply whenever loaded content leaves them unset.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.ImpactNetwork;

public class ImpactNetworkContent : IContents
{
    public const string Id = nameof(ImpactNetworkContent);

    public string Title { get; set; } = "Impact Network";

    public string Blurb { get; set; } = "Our nationwide network of like-minded partner organizations ensures that\n" +
                                        "tordeVik’s research reaches as many faith-based voters as possible.";

    /// <summary>
    /// Unlike `Title` and `Blurb`, this property is `init`-only, so it cannot be changed once the
    /// object is built.
    /// </summary>
    public string ParentOrganization { get; init; } = "Parent Organization";
}
