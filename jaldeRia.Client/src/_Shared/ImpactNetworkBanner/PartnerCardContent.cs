/*
 * Holds the partner card's website-link label, defaulting to the text below.
 */
namespace jaldeRia.Client.Components._Shared.ImpactNetworkBanner
{
    public class PartnerCardContent
    {
        public const string Id = "PartnerCardContent";
        public string VisitWebsite { get; set; } = "Visit their website -->";
    }
}
