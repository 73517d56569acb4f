/*
 * Groups the app's dependency-injection setup into three extension methods on IServiceCollection,
 * each returning the same collection so calls can be chained. AddSharedServices registers the
 * API-calling services and the singleton IClearableLazyCache that both hosts use.
 * AddClientOnlyServices and AddServerOnlyServices add host-specific registrations on top of it.
 * Many interfaces use a decorator pattern: the concrete service is registered under its own type,
 * and the interface is registered with a factory that resolves that concrete service plus a logger
 * and a cache and wraps them. Some host-specific factories resolve IClearableLazyCache, so
 * AddSharedServices must also run in that host.
 */
using System.Reflection;
using Blazored.LocalStorage;
using jaldeRia.Shared.Services.BrowserInfo;
using jaldeRia.Shared.Services.BrowserInfo.LocalStorage;
using jaldeRia.Shared.Services.Cache;
using jaldeRia.Shared.Services.CandidateGrades;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.FAQ;
using jaldeRia.Shared.Services.IssueArticle;
using jaldeRia.Shared.Services.Lookup;
using jaldeRia.Shared.Services.Maintenance;
using jaldeRia.Shared.Services.OfficeLevel;
using jaldeRia.Shared.Services.Partner;
using jaldeRia.Shared.Services.Search;
using jaldeRia.Shared.Services.ShareOptions;
using jaldeRia.Shared.Services.StoreItem;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.SubscriberForm;
using jaldeRia.Shared.Services.USState;
using jaldeRia.Shared.Services.VoterGuide;
using jaldeRia.Shared.Services.VoterInsights;
using jaldeRia.Shared.Services.PrayForLeaders;
using jaldeRia.Shared.Services.PostcardMailing;
using jaldeRia.Shared.Services.Stats;
using jaldeRia.Shared.Services.Voter;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.Healthz;
using jaldeRia.Shared.Services.ContactUs;
using jaldeRia.Shared.Utilities;
using IVG.Data.Repositories.PFL;
using IVG.Libs.ClientServices;
using IVG.Libs.RadarAPI;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using AutoMapper;
using jaldeRia.Shared.Services.CrmForm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jaldeRia.Shared.Services;


/// <summary>
/// The methods only add registrations; nothing is resolved until a scope asks for a service, so the
/// order of registrations within a method does not matter.
/// </summary>
public static class ServiceCollectionExtension
{
    /// <summary>
    /// Registers services usable from either host, mostly scoped wrappers that reach the API
    /// through IIVG_ApiService, which is registered first in this method.
    /// </summary>
    public static IServiceCollection AddSharedServices(this IServiceCollection services)
    {
        /*
         * AddScoped based on this: https://stackoverflow.com/a/67553745
         */

        /*
         * IVG_ApiService and its interface are used by Health and External services
         * Therefore this is organized in the AddShared services and not client/server 
         */
        services.AddScoped<IIVG_ApiService, IVG_ApiService>();
        // The single cache instance is shared by every scope, so decorators created per request or
        // circuit read and clear the same entries.
        services.AddSingleton<IClearableLazyCache, VG_Cache>();
        // Each Api*Service here is registered by its fully qualified name, so these registrations
        // cannot collide with same-named types from the server namespaces imported above.
        services.AddScoped<jaldeRia.Shared.Services.Election.IApiElectionService, jaldeRia.Shared.Services.Election.ApiElectionService>();
        services.AddScoped<jaldeRia.Shared.Services.VoterInsights.IApiVoterInsightsService, jaldeRia.Shared.Services.VoterInsights.ApiVoterInsightsService>();
        services.AddScoped<jaldeRia.Shared.Services.Content.IApiContentService, jaldeRia.Shared.Services.Content.ApiContentService>();
        services.AddScoped<jaldeRia.Shared.Services.Search.IApiSearchService, jaldeRia.Shared.Services.Search.ApiSearchService>();
        services.AddScoped<jaldeRia.Shared.Services.IssueArticle.IApiIssueArticleService, jaldeRia.Shared.Services.IssueArticle.ApiIssueArticleService>();
        services.AddScoped<jaldeRia.Shared.Services.FAQ.IApiFaqsService, jaldeRia.Shared.Services.FAQ.ApiFaqsService>();
        services.AddScoped<jaldeRia.Shared.Services.StoreItem.IApiStoreItemService, jaldeRia.Shared.Services.StoreItem.ApiStoreItemService>();
        services.AddScoped<jaldeRia.Shared.Services.Partner.IApiPartnerService, jaldeRia.Shared.Services.Partner.ApiPartnerService>();
        services.AddScoped<jaldeRia.Shared.Services.CandidateGrades.IApiCandidateGradeService, jaldeRia.Shared.Services.CandidateGrades.ApiCandidateGradeService>();
        services.AddScoped<jaldeRia.Shared.Services.Lookup.IApiLookupService,  jaldeRia.Shared.Services.Lookup.ApiLookupService>();
        services.AddScoped<jaldeRia.Shared.Services.SubscriberForm.IApiSignupFormService, jaldeRia.Shared.Services.SubscriberForm.ApiSignupFormService>();
        services.AddScoped<jaldeRia.Shared.Services.PrayForLeaders.IPrayForLeadersApiService, jaldeRia.Shared.Services.PrayForLeaders.PrayForLeadersApiService>();
        services.AddScoped<jaldeRia.Shared.Services.ContactUs.IContactUsApiService, jaldeRia.Shared.Services.ContactUs.ContactUsApiService>();
        // ApiCrmFormService is registered as its own concrete type so the factory below can
        // resolve it by that type; without this line, resolving IApiCrmFormService would throw
        // when the factory runs.
        services.AddScoped<ApiCrmFormService>();
        // Consumers asking for IApiCrmFormService get the decorator, which receives the concrete
        // service, a logger under the interface's category, and the shared lazy cache.
        services.AddScoped<IApiCrmFormService, ApiCrmFormServiceDecorator>(sp =>
        {
            return new ApiCrmFormServiceDecorator(
                sp.GetRequiredService<ApiCrmFormService>(),
                sp.GetRequiredService<ILogger<IApiCrmFormService>>(),
                sp.GetRequiredService<IClearableLazyCache>()
            );
        });
        services.AddScoped<jaldeRia.Shared.Services.Healthz.IApiHealthzService, jaldeRia.Shared.Services.Healthz.ApiHealthzService>();
        services.AddScoped<jaldeRia.Shared.Services.Maintenance.IApiMaintenanceService, jaldeRia.Shared.Services.Maintenance.ApiMaintenanceService>();
        services.AddScoped<jaldeRia.Shared.Services.USState.IApiUSStateService, jaldeRia.Shared.Services.USState.ApiUSStateService>();
        return services;
    }

    /// <summary>
    /// Collects the assemblies AutoMapper scans for mapping profiles: the assembly running this
    /// code and the one that defines SearchProfile.
    /// </summary>
    public static IServiceCollection AddClientOnlyServices(this IServiceCollection services)
    {
        /*
         * AutoMapping
         */
        List<Assembly> assemblies = new () {
                Assembly.GetExecutingAssembly(),
                Assembly.GetAssembly(typeof(SearchProfile)),
            };

        services.AddLocalStorageCapabilities();

        /*
         * IVG_ApiService and its interface are used by Health and External services
         * Therefore this is organized in the AddShared services and not client/server 
         */

        /*
         * Client and radar services are setup in the Program.cs using
         * httpClient (note radarClient needs radar api key). 
         * This http client needs to be injected in the server to be accessible here
         */
        services.AddScoped<IClientService, ClientService>();
        services.AddScoped<IRadarService, RadarService>();

        
        /*
         * Services used in the Client but not in the server
         */
        services.AddScoped<IShareOptionsService, ShareOptionsService>();
        // The client's stats decorator wraps the HTTP-backed ApiStatsService and shares the
        // IClearableLazyCache singleton from AddSharedServices.
        services.AddScoped<Stats.IStatsService, Stats.StatsServiceDecorator>(sp =>
        {
            return new StatsServiceDecorator(
                sp.GetRequiredService<ApiStatsService>(),
                sp.GetRequiredService<ILogger<IStatsService>>(),
                sp.GetRequiredService<IClearableLazyCache>());
        }); 
        // Registered after the factory that needs it; this works because the factory only runs
        // when IStatsService is resolved.
        services.AddScoped<ApiStatsService>();

        /*
         * USState and Maintenance Services are in Shared Services so that the web server can see these services
         * This service is only used in the client
         */
        services.AddScoped<IApiPostcardMailingService, ApiPostcardMailingService>();
        // Client-side subscriber and office-level services are plain API wrappers with no
        // decorator.
        services.AddScoped<Services.Subscriber.IApiSubscriberService, Services.Subscriber.ApiSubscriberService>();
        services.AddScoped<Services.OfficeLevel.IApiOfficeLevelService, Services.OfficeLevel.ApiOfficeLevelService>();
        // On the client the teltanix goes straight to the API without a decorator. The server
        // registers a cached decorator for the same interface.
        services.AddScoped<jaldeRia.Shared.Services.VoterGuide.TordeVikService, jaldeRia.Shared.Services.VoterGuide.AptordeVikService>();

        /* 
         * Services for creating the Voter ID
         */
        services.AddScoped<IVoterService, ApiVoterService>();

        /*
         * Services used on the server api must be in ServerServices to be accessible
         */
        services.AddScoped<IContactUsApiService, ContactUsApiService>();

        /*
         *  Services for browser info and AutoMapper
         */
        services.AddAutoMapper(assemblies);
        // The server method registers ServerBrowserInfoService for the same interface; if both
        // methods were called on one collection, resolving a single IBrowserInfoService would
        // return whichever was registered last.
        services.AddScoped<IBrowserInfoService, ClientBrowserInfoService>();

        // Returns the collection so further registrations can be chained.
        return services;
    }

    /// <summary>
    /// Registers server-side implementations: a repository, direct services, and decorated
    /// services. Most decorators receive IAppSettings and IDistributedCache, which must already be
    /// in the container when their factories run.
    /// </summary>
    public static IServiceCollection AddServerOnlyServices(this IServiceCollection services)
    {
        /* Repositories */
        services.AddScoped<IPflRepository, PflRepository>();

        /*
         * IVG_ApiService and its interface are used by Health and External services
         * Therefore this is organized in the AddShared services and not client/server 
         */

        /*
         * USState and Maintenance Services are in Shared Services so that the web server can see these services
         * This service is only used on the server
         */
        services.AddScoped<IPostcardMailingService, PostcardMailingService>();
        
        /*
         * Subscriber Services
         */
        services.AddScoped<ISubscriberFormService, SubscriberFormService>();

        // Wraps FaqsService with settings, a logger under the IFaqsService category, and the
        // distributed cache.
        services.AddScoped<IFaqsService, FaqsServiceDecorator>(sp =>
        {
            return new FaqsServiceDecorator(
                sp.GetRequiredService<FaqsService>(),
                sp.GetRequiredService<IAppSettings>(),
                sp.GetRequiredService<ILogger<IFaqsService>>(),
                sp.GetRequiredService<IDistributedCache>()
            );
        });
        services.AddScoped<FaqsService>();

        // The logger passed here uses the inner IssueArticleService type as its category, so this
        // decorator's entries are logged under that name rather than the decorator's.
        services.AddScoped<IIssueArticleService, IssueArticleServiceDecorator>(sp =>
        {
            return new IssueArticleServiceDecorator(
                sp.GetRequiredService<IssueArticleService>(),
                sp.GetRequiredService<IAppSettings>(),
                sp.GetRequiredService<ILogger<IssueArticleService>>(),
                sp.GetRequiredService<IDistributedCache>()
            );
        });
        services.AddScoped<IssueArticleService>();

        // Unlike the other server decorators, the search decorator gets only the inner service and
        // a logger, with no settings or cache.
        services.AddScoped<ISearchService, SearchServiceDecorator>(sp =>
        {
            return new SearchServiceDecorator(
                sp.GetRequiredService<SearchService>(),
                sp.GetRequiredService<ILogger<ISearchService>>());
        });
        services.AddScoped<SearchService>();

        // Wraps the concrete VoterInsightsService registered on the next line; that registration
        // is what lets GetRequiredService find it.
        services.AddScoped<jaldeRia.Shared.Services.VoterInsights.IVoterInsightsService, jaldeRia.Shared.Services.VoterInsights.VoterInsightsServiceDecorator>(sp =>
        {
            return new jaldeRia.Shared.Services.VoterInsights.VoterInsightsServiceDecorator(
                sp.GetRequiredService<jaldeRia.Shared.Services.VoterInsights.VoterInsightsService>(),
                sp.GetRequiredService<IAppSettings>(),
                sp.GetRequiredService<ILogger<jaldeRia.Shared.Services.VoterInsights.VoterInsightsServiceDecorator>>(),
                sp.GetRequiredService<IDistributedCache>()
            );
        });
        services.AddScoped<VoterInsights.VoterInsightsService>();

        // Same wrapping shape as the FAQ decorator, with the logger categorised under the
        // decorator type.
        services.AddScoped<IPartnerService, PartnerServiceDecorator>(sp =>
        {
            return new PartnerServiceDecorator(
                sp.GetRequiredService<PartnerService>(),
                sp.GetRequiredService<IAppSettings>(),
                sp.GetRequiredService<ILogger<jaldeRia.Shared.Services.Partner.PartnerServiceDecorator>>(),
                sp.GetRequiredService<IDistributedCache>()
            );
        });
        services.AddScoped<PartnerService>();

        // The server's stats decorator wraps StatsService with the in-process IClearableLazyCache
        // instead of IDistributedCache, matching the client registration's cache type.
        services.AddScoped<Stats.IStatsService, Stats.StatsServiceDecorator>(sp =>
        {
            return new StatsServiceDecorator(
                sp.GetRequiredService<StatsService>(),
                sp.GetRequiredService<ILogger<StatsServiceDecorator>>(),
                sp.GetRequiredService<IClearableLazyCache>()
        );
        });        
        services.AddScoped<StatsService>();

        // Server-side implementation of TordeVikService: the concrete VoterGuideService wrapped
        // with settings, a logger and the distributed cache.
        services.AddScoped<VoterGuide.TordeVikService, VoterGuideServiceDecorator>(sp =>
        {
            return new VoterGuideServiceDecorator(
                sp.GetRequiredService<VoterGuideService>(),
                sp.GetRequiredService<IAppSettings>(),
                sp.GetRequiredService<ILogger<VoterGuideServiceDecorator>>(),
                sp.GetRequiredService<IDistributedCache>()
            );
        });
        services.AddScoped<VoterGuideService>();

        // Subscriber and voter services are registered directly, with no decorator.
        services.AddScoped<Subscriber.ISubscriberService, Subscriber.SubscriberService>();

        /*
         * Voter Service
         */
        services.AddScoped<IVoterService, VoterService>();

        // Election lookups go through a decorator built like the others, over the concrete
        // ElectionService registered below.
        services.AddScoped<IElectionService, ElectionServiceDecorator>(sp =>
        {
            return new ElectionServiceDecorator(
                sp.GetRequiredService<ElectionService>(),
                sp.GetRequiredService<IAppSettings>(),
                sp.GetRequiredService<ILogger<ElectionServiceDecorator>>(),
                sp.GetRequiredService<IDistributedCache>()
            );
        });
        services.AddScoped<ElectionService>();

        // Content lookups are wrapped the same way; ContentService is registered as its own type
        // after the factory so the factory can resolve it.
        services.AddScoped<IContentService, ContentServiceDecorator>(sp =>
        {
            return new ContentServiceDecorator(
                sp.GetRequiredService<ContentService>(),
                sp.GetRequiredService<IAppSettings>(),
                sp.GetRequiredService<ILogger<ContentServiceDecorator>>(),
                sp.GetRequiredService<IDistributedCache>()
            );
        });

        services.AddScoped<ContentService>();

        // Server counterpart of the client's ClientBrowserInfoService registration for
        // IBrowserInfoService.
        services.AddScoped<IBrowserInfoService, ServerBrowserInfoService>();

        return services;
    }
}
