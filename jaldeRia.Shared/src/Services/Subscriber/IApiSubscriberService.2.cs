/*
 * Subscriber contract covering get-or-create, subscribing with confirmation, and pending updates
 * with confirmation. Each step takes its own request or Post…Data type and returns its own
 * response type. SubscriberPendingUpdate and SubscriberOld share the same input and output types.
 * IsUpdateInformation takes an int key with form data and yields a bool.
 */
using jaldeRia.Shared.Services.Subscriber.Models;
using IVG.Data.Models.VgHistory;

namespace jaldeRia.Shared.Services.Subscriber;

public interface IApiSubscriberService
{
    Task<EmailSubscriberResponse> GetOrCreateSubscriber(GetSubscriberRequest request);
    Task<EmailListSubscriberUpdatePendingModel?> GetSubscriberUpdatePending(GetSubscriberUpdateRequest request);
    Task<SubscribeResponse> Subscribe(PostSubscribeData data);
    Task<SubscribeConfirmResponse> SubscribeConfirm(PostSubscribeConfirmData data);
    Task<SubscriberPendingUpdateResponse> SubscriberPendingUpdate(PostSubscriberUpdateData data);
    Task<SubscriberUpdateConfirmResponse> SubscriberUpdateConfirm(PostSubscriberUpdateConfirmData data);
    Task<SubscriberPendingUpdateResponse> SubscriberOld(PostSubscriberUpdateData data);
    Task<bool> IsUpdateInformation(int emailListSubscriberK, SubscribeFormDataModel signupFormData);
}
