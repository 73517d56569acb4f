/*
 * Carries the text for the impact network banner: title, blurb, join prompt, parent-organization
 * and partner labels, and the see-all button. It implements the shared IContents interface and
 * exposes its content key as the Id constant.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.ImpactNetworkBanner
{
    public class ImpactNetworkBannerContents : IContents
    {
        public const string Id = "ImpactNetworkBannerContents";
        public required string Title { get; init; }
        public required string Blurb { get; init; }
        public required string AskToJoin { get; init; }
        /// <summary>
        /// Every member is required, so any object initializer must set it, which replaces these
        /// default strings whenever the object is built that way.
        /// </summary>
        public required string ParentOrganization { get; init; } = "Parent Organization";
        public required string PartnerSingular { get; init; } = "Partner";
        public required string PartnerPlural { get; init; } = "Partners";
        public required string SeeAllPartnersButtonText { get; init; } = "See full list of Partners";
    }
}
