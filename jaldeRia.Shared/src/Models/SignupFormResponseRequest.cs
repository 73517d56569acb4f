/*
 * Bundles the data needed to answer a sign-up form submission: base URL, reference, subscriber,
 * partner and visit keys, the form, its status and the submitted form data.
 */
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;
using jaldeRia.Shared.Services.Subscriber;

namespace jaldeRia.Shared.Models;

public class SignupFormResponseRequest
{
    public required string BaseUrl { get; set; }
    public required string Reference { get; set; }
    public required EmailListSubscriberModel Subscriber { get; set; }
    public required string PartnerK { get; set; }
    public required int VisitK { get; set; }
    public required SignupFormModel SignupForm { get; set; }
    public required SignupFormStatus SignupFormStatus { get; set; }
    public required SubscribeFormDataModel SubscribeFormData { get; set; }
    /// <summary>
    /// This is the only optional member; every other property is required and must be set in the
    /// object initializer.
    /// </summary>
    public MarketingEventModel? MarketingEvent { get; set; }
}
