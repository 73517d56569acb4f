/*
 * Settable properties for a subscribe post: BaseUrl, PartnerK, Reference and VisitK, alongside the
 * signup form, marketing event, form data and postcard mailing models.
 */
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.Subscriber;

using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;

public interface IPostSubscribeData
{
    string BaseUrl { get; set; }
    MarketingEventModel MarketingEvent { get; set; }
    string PartnerK { get; set; }
    string Reference { get; set; }
    SignupFormModel SignupForm { get; set; }
    SubscribeFormDataModel SubscribeFormData { get; set; }
    int VisitK { get; set; }
    EmailListSubscriberPostcardMailingModel PostcardMailing { get; set; }
}
