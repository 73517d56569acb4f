/*
 * Wraps a set of subscriber endpoints of a remote API: each method posts its request object to one
 * route through the injected IIVG_ApiService and returns the deserialized body. Every method
 * follows the same rule, accepting a reply only when the HTTP status is a success and a body came
 * back, and otherwise throwing a plain Exception, so callers must catch it to handle a failed or
 * empty call. Two routes are built from a subscriber key through ApiRoute, and the rest are fixed
 * strings. Each call sits inside a trace-level entry/exit log scope.
 */
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Subscriber.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Logging;
using System.Text.Json;
 
namespace jaldeRia.Shared.Services.Subscriber;
 
public class ApiSubscriberService : IApiSubscriberService
{
    private readonly ILogger<ApiSubscriberService> logger;
    /// <summary>
    /// Only PostAsync is used on this wrapper; the service holds no other state besides the logger.
    /// </summary>
    IIVG_ApiService apiService;
 
    public ApiSubscriberService(ILogger<ApiSubscriberService> logger, IIVG_ApiService apiService)
    {
        this.logger = logger;
        this.apiService = apiService;
    }
    public async Task<EmailSubscriberResponse> GetOrCreateSubscriber(GetSubscriberRequest request) 
    {
        // The using declaration keeps the entry/exit log scope alive until the method ends, so
        // exit is also logged when the method throws.
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(GetOrCreateSubscriber), request);
        string url = "api/subscriber";
        IVG_EntityResponse<EmailSubscriberResponse> response = await apiService.PostAsync<EmailSubscriberResponse>(url, request);
        // A null HttpResponse counts as failure through ?? false, and Data equal to default (null
        // for a reference type) is also treated as failure.
        if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != default)
        {
            return response.Data;
        }
        // Only this method logs the raw response before throwing; the other methods throw without
        // logging.
        logger.LogError(response.HttpResponse?.ToString());
        throw new Exception("Could not successfully get Subscriber");
    }
 
    public async Task<SubscribeResponse> Subscribe(PostSubscribeData data)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(Subscribe), data);
        string url = "api/subscribe";
        IVG_EntityResponse<SubscribeResponse> response = await apiService.PostAsync<SubscribeResponse>(url, data);
        if ( (response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null )
        {
            return response.Data; 
        }
        throw new Exception("Could not successfully Subscribe");
    }
 
    public async Task<SubscribeConfirmResponse> SubscribeConfirm(PostSubscribeConfirmData data)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(SubscribeConfirm), data);
        string url = "api/subscribe/confirm";
        IVG_EntityResponse<SubscribeConfirmResponse> response = await apiService.PostAsync<SubscribeConfirmResponse>(url, data);
        if ( (response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null )
        {
            return response.Data; 
        }
        throw new Exception("Could not successfully Confirm Subscription");
    }
 
    /// <summary>
    /// POST is used even though this only fetches, so the identifying fields of
    /// GetSubscriberUpdateRequest travel in the body.
    /// </summary>
    public async  Task<EmailListSubscriberUpdatePendingModel> GetSubscriberUpdatePending(GetSubscriberUpdateRequest request)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(GetSubscriberUpdatePending), request);
        string url = "api/subscriber-update-pending";
        IVG_EntityResponse<EmailListSubscriberUpdatePendingModel> response = await apiService.PostAsync<EmailListSubscriberUpdatePendingModel>(url, request);
        if( (response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data is not null )
        {
            return response.Data;
        }
        throw new Exception("Could not successfully get Subscriber update pending");
 
    }
    public async Task<SubscriberPendingUpdateResponse> SubscriberPendingUpdate(PostSubscriberUpdateData data)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(SubscriberPendingUpdate), data);
        string url = "api/subscriber-pending-update";
        IVG_EntityResponse<SubscriberPendingUpdateResponse> response = await apiService.PostAsync<SubscriberPendingUpdateResponse>(url, data);
        if ( (response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null )
        {
            return response.Data; 
        }
        throw new Exception("Could not successfully Post Subscriber Pending");
    }
 
    public async Task<SubscriberUpdateConfirmResponse> SubscriberUpdateConfirm(PostSubscriberUpdateConfirmData data)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(SubscriberUpdateConfirm), data);
        string url = "api/subscriber-update-confirm";
        IVG_EntityResponse<SubscriberUpdateConfirmResponse> response = await apiService.PostAsync<SubscriberUpdateConfirmResponse>(url, data);
        if ( (response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null )
        {
            return response.Data; 
        }
        throw new Exception("Could not successfully confirm update");
    }
 
    /// <summary>
    /// Unlike SubscriberPendingUpdate, which posts the same data type to a fixed route, this method
    /// builds its route from data.EmailListSubscriberK, so that property must hold the target
    /// subscriber key.
    /// </summary>
    public async Task<SubscriberPendingUpdateResponse> SubscriberOld(PostSubscriberUpdateData data)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(SubscriberOld), data);
        string url = ApiRoute.GetSubscriberK(data.EmailListSubscriberK);
        IVG_EntityResponse<SubscriberPendingUpdateResponse> response = await apiService.PostAsync<SubscriberPendingUpdateResponse>(url, data);
        if ( (response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null )
        {
            return response.Data; 
        }
        throw new Exception("Could not successfully Post Subscriber Old");
    }
 
    public async Task<bool> IsUpdateInformation(int emailListSubscriberK, SubscribeFormDataModel signupFormData)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(IsUpdateInformation), signupFormData);
        // emailListSubscriberK goes only into the route; the body is just the form data.
        var url = ApiRoute.GetIsUpdateInformation(emailListSubscriberK);
        // The reply is read as bool? so that a missing body (null) can be told apart from a real
        // false; a success status with no value still falls through to the throw.
        IVG_EntityResponse<bool?> response = await apiService.PostAsync<bool?>(url, signupFormData);
        if(response.HttpResponse?.IsSuccessStatusCode ?? false)
        {
            if (response.Data.HasValue)
            {
                return response.Data.Value;
            }
        }
 
        throw new Exception("Could not successfully check IsUpdateInformation");
    }    
}
