/*
 * Reads signup-form data from the remote API: forms by their own key or by marketing event,
 * marketing events, form locations, a single-email check and address normalization. Each method
 * builds its route with ApiRoute, sends a GET typed to the expected model, and returns the payload
 * only when a response exists, its status is a success and data is present. Otherwise it returns a
 * newly constructed empty model instead of null.
 */
using jaldeRia.Shared.Const;
using Microsoft.Extensions.Logging;
using IVG.Data.Repositories.VG;
using IVG.Data.Services;
using jaldeRia.Shared.Models;
using IVG.Data.Models.VG;
using jaldeRia.Shared.Services.Subscriber.Models;
using IVG.Libs.Services;
using IVG.Data.Db.VgCache;
using IVG.Data.Models.VgHistory;
using IVG.Data.Models.VgCache;

namespace jaldeRia.Shared.Services.SubscriberForm;

public class ApiSignupFormService : IApiSignupFormService
{
    /// <summary>
    /// Shared HTTP client wrapper, set once in the constructor; every method sends its GET through
    /// it.
    /// </summary>
    private readonly IIVG_ApiService _apiService;

    public ApiSignupFormService(IIVG_ApiService apiService)
    {
        _apiService = apiService;
    }

    public async Task<SignupFormModel> GetSignupForm(string signupFormK)
    {
        var url = ApiRoute.GetSignupFormK(signupFormK);
        var result = await _apiService.GetAsync<SignupFormModel>(url);
        if (result.HttpResponse != null && result.HttpResponse.IsSuccessStatusCode && result.Data != null)
        {
            return result.Data;
        }

        // The fallback is a default-constructed model, so a not-found or failed call looks like a
        // form with default values, and callers must check its fields to tell the difference.
        return new SignupFormModel();
    }

    public async Task<SignupFormModel> GetSignupFormByEvent(string marketingEventK)
    {
        var url = ApiRoute.GetSignupFormMarketingEventK(marketingEventK);
        var result = await _apiService.GetAsync<SignupFormModel>(url);
        if (result.HttpResponse != null && result.HttpResponse.IsSuccessStatusCode && result.Data != null)
        {
            return result.Data;
        }

        return new SignupFormModel();
    }

    public async Task<MarketingEventModel> GetMarketingEvent(string marketingEventK)
    {
        var url = ApiRoute.GetMarketingEventK(marketingEventK);
        var result = await _apiService.GetAsync<MarketingEventModel>(url);
        if (result.HttpResponse != null && result.HttpResponse.IsSuccessStatusCode && result.Data != null)
        {
            return result.Data;
        }

        return new MarketingEventModel();
    }

    public async Task<SignupFormLocationModel> GetSignupFormLocation(int signupFormLocationK)
    {
        var url = ApiRoute.GetSignupFormLocationK(signupFormLocationK);
        var result = await _apiService.GetAsync<SignupFormLocationModel>(url);
        if (result.HttpResponse != null && result.HttpResponse.IsSuccessStatusCode && result.Data != null)
        {
            return result.Data;
        }

        return new SignupFormLocationModel();
    }

    public async Task<NeverBounceT> CheckOneAsync(string email)
    {
        // This method does no escaping of the email itself before ApiRoute builds the route from
        // it.
        var url = ApiRoute.GetNeverBounceCheckOne(email);
        var result = await _apiService.GetAsync<NeverBounceT>(url);
        if (result.HttpResponse != null && result.HttpResponse.IsSuccessStatusCode && result.Data != null)
        {
            return result.Data;
        }

        // An unsuccessful check returns an empty NeverBounceT, which cannot be told apart here
        // from a real result with default fields.
        return new NeverBounceT();
    }

    public async Task<NormalizedAddressModel> GetNormalizedAddress(string address)
    {
        var url = ApiRoute.GetNormalizedAddress(address);
        var result = await _apiService.GetAsync<NormalizedAddressModel>(url);
        if (result.HttpResponse != null && result.HttpResponse.IsSuccessStatusCode && result.Data != null)
        {
            return result.Data;
        }

        return new NormalizedAddressModel();
    }
}
