using IVG.Data.Models.VgHistory;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Subscriber.Models;

namespace jaldeRia.Shared.Services.Subscriber;

/// <summary>
/// Contract for the subscriber sign-up flow: creating a subscriber, confirming a subscription, and
/// staging then confirming changes to an existing one.
/// </summary>
public interface ISubscriberService
{
    Task<EmailSubscriberResponse> GetOrCreateSubscriber(GetSubscriberRequest request);
    
    Task<SubscribeResponse> Subscribe(PostSubscribeData data);
    Task<SubscribeConfirmResponse> SubscribeConfirm(PostSubscribeConfirmData data);
    Task<EmailListSubscriberUpdatePendingModel> GetSubscriberUpdatePending(GetSubscriberUpdateRequest request);
    Task<SubscriberPendingUpdateResponse> SubscriberPendingUpdate(PostSubscriberUpdateData data);
    Task<SubscriberUpdateConfirmResponse> SubscriberUpdateConfirm(PostSubscriberUpdateConfirmData data);
    Task<SubscribeOldResponse> SubscribeOld(PostSubscriberUpdateData data);

    Task<bool> IsUpdateInformation(int emailListSubscriberK, SubscribeFormDataModel signupFormData);
}

/// <summary>
/// Tracks which branch of the sign-up form is active; Init is the first member and so the enum's
/// default value.
/// </summary>
public enum SignupFormStatus
{
    Init,
    NewSubscriber,
    OldSubscriber,
    UpdateSubscriber,

    // The names the sign-up form uses for the same branches: a new sign-up, a known subscriber
    // whose details changed, and a known subscriber with nothing to change.
    Signup = NewSubscriber,
    Update = UpdateSubscriber,
    Ignore = OldSubscriber
}
