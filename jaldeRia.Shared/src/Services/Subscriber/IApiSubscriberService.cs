/*
 * Declares the contract for the subscriber API client together with the request and response
 * shapes it exchanges. IPostSubscribeData holds the fields shared by new subscriptions and
 * subscriber updates, and the two classes that implement it add a SignupForm, plus the subscriber
 * key for updates. Properties marked required must be set in the object initializer, while the
 * marketing event and postcard mailing may be left null.
 */
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Subscriber.Models;
using Newtonsoft.Json;
 
namespace jaldeRia.Shared.Services.Subscriber;
 
public interface IApiSubscriberService
{
    Task<EmailSubscriberResponse> GetOrCreateSubscriber(GetSubscriberRequest request);
    Task<SubscribeResponse> Subscribe(PostSubscribeData data);
    Task<SubscribeConfirmResponse> SubscribeConfirm(PostSubscribeConfirmData data);  
    Task<EmailListSubscriberUpdatePendingModel> GetSubscriberUpdatePending(GetSubscriberUpdateRequest request);
    Task<SubscriberPendingUpdateResponse> SubscriberPendingUpdate(PostSubscriberUpdateData data);
    Task<SubscriberUpdateConfirmResponse> SubscriberUpdateConfirm(PostSubscriberUpdateConfirmData data);
    Task<SubscriberPendingUpdateResponse> SubscriberOld(PostSubscriberUpdateData data);
    Task<bool> IsUpdateInformation(int emailListSubscriberK, SubscribeFormDataModel signupFormData);
}
 
/// <summary>
/// This is the shared shape of subscribe and update payloads; SignupForm is not part of it, so code
/// that works through this interface cannot reach the form.
/// </summary>
public interface IPostSubscribeData
{
    string BaseUrl { get; set; }
    string Reference { get; set; }
    string PartnerK { get; set; }
    int VisitK { get; set; }
    SubscribeFormDataModel SubscribeFormData { get; set; }
    MarketingEventModel? MarketingEvent { get; set; }
    EmailListSubscriberPostcardMailingModel? PostcardMailing { get; set; }
}
 
public class PostSubscribeData : IPostSubscribeData
{
    public required string BaseUrl { get; set; }
    public required string Reference { get; set; }
    public required string PartnerK { get; set; }
    public required int VisitK { get; set; }
    public required SignupFormModel SignupForm { get; set; } 
    public required SubscribeFormDataModel SubscribeFormData { get; set; }
    public MarketingEventModel? MarketingEvent { get; set; }
    public EmailListSubscriberPostcardMailingModel? PostcardMailing { get; set; }
}
 
/// <summary>
/// It has the same fields as PostSubscribeData plus EmailListSubscriberK, which SubscriberOld uses
/// to build its route.
/// </summary>
public class PostSubscriberUpdateData : IPostSubscribeData
{
    public required string BaseUrl { get; set; }
    public required string Reference { get; set; }
    public required string PartnerK { get; set; }
    public required int VisitK { get; set; }
    public required SubscribeFormDataModel SubscribeFormData { get; set; }
    public required int EmailListSubscriberK { get; set; }
    public required SignupFormModel SignupForm { get; set; }
    public MarketingEventModel? MarketingEvent { get; set; }
    public EmailListSubscriberPostcardMailingModel? PostcardMailing { get; set; }
}
 
/// <summary>
/// Both SubscriberPendingUpdate and SubscriberOld return this type; it carries the pending-update
/// model that PostSubscriberUpdateConfirmData takes back.
/// </summary>
public class SubscriberPendingUpdateResponse
{
    public required string ResponseMessage { get; set; }
    public required EmailListSubscriberUpdatePendingModel SubscriberUpdatePending { get; set; }
}
 
public class PostSubscribeConfirmData
{
    public required int EmailListSubscriberK { get; set; }
    public required string BaseUrl { get; set; }
}
 
public class PostSubscriberUpdateConfirmData
{
    public required EmailListSubscriberUpdatePendingModel SubscriberUpdatePending { get; set; }
    public required string BaseUrl { get; set; }
}
 
/// <summary>
/// Both identifiers are optional and nothing here requires that one be set;
/// GetSubscriberUpdatePending posts the object as given.
/// </summary>
public class GetSubscriberUpdateRequest
{
    public int? SubscriberK { get; set; }
    public string? EncryptedSubscriberUpdateK { get; set; }
}
