/*
 * Maps the site's content and form routes onto the builder that MapApiEndpoints passes in. Most
 * handlers pass the bound body or route value to a service or repository and return what it gives.
 * Two helpers at the end shape results: OkOrNotFound turns a null lookup into 404, and
 * BadRequestOnArgument turns an ArgumentException thrown by a form handler into 400 carrying the
 * exception's message. Three routes swap a named route parameter for a catch-all so that values
 * containing '/' still match. The voter POST reads the raw JSON body itself to choose between two
 * request shapes.
 */
using IVG.Data.Models.PFL;
using IVG.Data.Models.VgHistory;
using IVG.Data.Repositories.PFL;
using IVG.Data.Repositories.VG;
using IVG.Data.Repositories.VgHistory;
using IVG.Libs;
using IVG.Libs.Cache;
using IVG.Libs.Crm;
using IVG.Libs.NeverBounce;
using IVG.Libs.Services;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Cache;
using jaldeRia.Shared.Services.ContactUs;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.CrmForm;
using jaldeRia.Shared.Services.FAQ;
using jaldeRia.Shared.Services.Healthz;
using jaldeRia.Shared.Services.IssueArticle;
using jaldeRia.Shared.Services.Partner;
using jaldeRia.Shared.Services.PostcardMailing;
using jaldeRia.Shared.Services.PrayForLeaders;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.Voter;
using jaldeRia.Shared.Services.VoterInsights;
using jaldeRia.Shared.Utilities;
using jaldeRia.Stubs;

namespace jaldeRia;

public static partial class ApiEndpoints
{
    /// <summary>
    /// The routes of the site's own content and forms: voters and visits, page texts, FAQs,
    /// articles, issue articles, store items, partners, subscriptions and sign-up forms, email
    /// checks, the CRM forms, contact us, prayer sign-ups, postcards, and the health and
    /// maintenance routes.
    /// </summary>
    static partial void MapSiteEndpoints(IEndpointRouteBuilder app)
    {
        // Voters and visits
        app.MapPost(ApiRoute.VoterK, (int voterk, VoterRequestModel request, IVoterService service) =>
            service.CreateOrGetVoter(request));
        // The GET reads the voter by the key taken from the route; a non-integer segment fails
        // binding, which minimal API answers with 400.
        app.MapGet(ApiRoute.VoterK, (int voterk, IVoterService service) => service.GetVoter(voterk));
        // Two client calls post here: ApiVoterService.UpsertVoter sends a VoterRequestModel, and
        // the guide's UpdateVoter (new address, new language) sends an UpdateVoterRequest, which
        // carries "voter" and "request".
        app.MapPost(ApiRoute.Voter, async (System.Text.Json.JsonElement body, IVoterService service,
            jaldeRia.Shared.Services.VoterGuide.TordeVikService tordeVikService) =>
        {
            // The Web options match property names case-insensitively and use camelCase, so
            // lowercase JSON names fill the PascalCase properties of both request types.
            var options = System.Text.Json.JsonSerializerOptions.Web;
            // Has checks only top-level property names, ignoring case; EnumerateObject throws when
            // the body is not a JSON object, for example an array.
            bool Has(string name) => body.EnumerateObject().Any(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            // The body must have both "voter" and "request" to go to UpdateVoter. For example,
            // {"voter":{…},"request":{…}} is routed there, while {"voterK":5,…}, or a body with
            // only one of the two names, goes to UpsertVoter.
            return Has("voter") && Has("request")
                ? await tordeVikService.UpdateVoter(System.Text.Json.JsonSerializer.Deserialize<UpdateVoterRequest>(body, options)!)
                : await service.UpsertVoter(System.Text.Json.JsonSerializer.Deserialize<VoterRequestModel>(body, options));
        });
        // Whatever InsertAsync returns for the page visit is sent back inside a 200.
        app.MapPost(ApiRoute.VisitPage, async (VisitPageModel visitPage, IVisitRepository repository) =>
            Results.Ok(await repository.InsertAsync(visitPage)));
        // The race visit takes the same path as the page visit, only with its own model.
        app.MapPost(ApiRoute.VisitRace, async (VisitRaceModel visitRace, IVisitRepository repository) =>
            Results.Ok(await repository.InsertAsync(visitRace)));

        // Page texts and the cultures they are read in
        app.MapPost(ApiRoute.Content, (ContentRequest request, IContentService service) => service.GetContents(request));
        // Returns the list of cultures that page texts can be read in; the request takes no input.
        app.MapGet(ApiRoute.CultureInfo, (ICultureInfoRepository repository) => repository.GetAsync());

        // Health and maintenance
        app.MapGet(ApiRoute.Healthz, (IAppSettings settings, IHostEnvironment environment, StubOptions stubs) => new IVG_HealthInfo
        {
            WebStatus = new VoterWebStatus { Version = Lib.ProgVersion, IsProduction = environment.IsProduction(), SitePrefix = settings.SitePrefix },
            DbStatus = new DbStatus { Name = $"{Path.GetFileName(stubs.SeedFile)} ({settings.DatabaseSuffix})", IsProduction = environment.IsProduction(), Health = DbHealth.OK },
            LastUpdatedTimeUTC = DateTime.UtcNow,
            RedisInstanceName = settings.InstanceName,
        });
        // Both cache layers are emptied, the lazy in-memory one first and then the distributed
        // one, and the caller gets a 200 with no body.
        app.MapPost(ApiRoute.Reset, (IClearableLazyCache lazyCache, ClearableDistributedCache distributedCache) =>
        {
            // This clears only the lazy cache's entries; the distributed cache is cleared on the
            // next line.
            lazyCache.Clear();
            distributedCache.Clear();
            return Results.Ok();
        });
        // Get returns null when the Serilog section is absent, so a default Serilog object is
        // returned in its place and the response is never null.
        app.MapGet(ApiRoute.Log, (IConfiguration configuration) =>
            configuration.GetSection("Serilog").Get<jaldeRia.Shared.Utilities.Serilog>() ?? new jaldeRia.Shared.Utilities.Serilog());

        // FAQs
        app.MapPost(ApiRoute.Faq, (GetFaqsRequest request, IFaqsService service) => service.QueryFaqs(request));
        // The FAQ is looked up from the posted request, and a null result becomes 404.
        app.MapPost(ApiRoute.FaqK, async (string qak, GetFaqRequest request, IFaqsService service) =>
            OkOrNotFound(await service.GetFaq(request)));
        app.MapPost(ApiRoute.FaqTag, (GetFaqTagsRequest request, IFaqsService service) => service.GetFilterableTags(request));

        // Voter insights (articles)
        app.MapPost(ApiRoute.Article, (GetVoterInsightsRequest request, IVoterInsightsService service) =>
            service.QueryArticles(request));
        // A single article is looked up from the posted request; when none comes back the caller
        // gets 404.
        app.MapPost(ApiRoute.ArticleArticleK, async (string articleId, GetVoterInsightArticleRequest request, IVoterInsightsService service) =>
            OkOrNotFound(await service.GetArticle(request)));
        // A GET carries no body, so the tags are asked for with a new, empty request.
        app.MapGet(ApiRoute.ArticleTag, (IVoterInsightsService service) =>
            service.GetArticleFilterableTags(new GetArticleTagsRequest()));
        // The image bytes are always sent with the image/jpeg content type; a null result from the
        // repository becomes 404.
        app.MapGet(ApiRoute.ArticleImage, async (string articleK, IArticleRepository repository) =>
            await repository.GetArticleImageAsync(articleK) is { } image ? Results.File(image, "image/jpeg") : Results.NotFound());

        // Issue articles: the list when no key is asked for, else the one article
        app.MapPost(ApiRoute.IssueArticle, async (GetIssueArticleRequest request, IIssueArticleService service) =>
            request.IssueArticleK == null
                ? Results.Ok(await service.GetIssueArticlesAsync(request))
                : OkOrNotFound(await service.GetIssueArticleAsync(request)));

        // Store items ("api/store-item/" lists them, "api/store-item/{k}" is one)
        app.MapGet(ApiRoute.StoreItem, (IStoreItemRepository repository) => repository.GetAsync());
        // A store item key that is missing from the repository gives 404.
        app.MapGet(ApiRoute.StoreItemStoreItemK, async (int storeItemK, IStoreItemRepository repository) =>
            OkOrNotFound(await repository.GetByIDAsync(storeItemK)));

        // Partners
        app.MapPost(ApiRoute.Partners, (GetPartnersRequest request, IPartnerService service) => service.GetActivePartners(request));
        // A single partner is looked up from the posted request; a null result becomes 404.
        app.MapPost(ApiRoute.Partner, async (string partnerK, GetPartnerRequest request, IPartnerService service) =>
            OkOrNotFound(await service.GetPartner(request)));

        // Subscriptions
        app.MapPost(ApiRoute.Subscriber, (jaldeRia.Shared.Services.Subscriber.Models.GetSubscriberRequest request, ISubscriberService service) =>
            service.GetOrCreateSubscriber(request));
        // This route hands the posted update data to SubscribeOld and returns its result.
        app.MapPost(ApiRoute.SubscriberK, (int subscriberK, PostSubscriberUpdateData data, ISubscriberService service) =>
            service.SubscribeOld(data));
        // Both the list subscriber key and the posted form data go to IsUpdateInformation.
        app.MapPost(ApiRoute.IsUpdateInformation, (int emailListSubscriberK, SubscribeFormDataModel signupFormData, ISubscriberService service) =>
            service.IsUpdateInformation(emailListSubscriberK, signupFormData));
        // Subscribe and SubscribeConfirm each bind their own payload type, so the two steps cannot
        // share a body shape.
        app.MapPost(ApiRoute.Subscribe, (PostSubscribeData data, ISubscriberService service) => service.Subscribe(data));
        app.MapPost(ApiRoute.SubscribeConfirm, (PostSubscribeConfirmData data, ISubscriberService service) =>
            service.SubscribeConfirm(data));
        // A subscriber with no pending update gives 404 rather than an empty body.
        app.MapPost(ApiRoute.SubscriberUpdatePending, async (GetSubscriberUpdateRequest request, ISubscriberService service) =>
            OkOrNotFound(await service.GetSubscriberUpdatePending(request)));
        // The posted data is handed to SubscriberPendingUpdate.
        app.MapPost(ApiRoute.SubscriberPendingUpdate, (PostSubscriberUpdateData data, ISubscriberService service) =>
            service.SubscriberPendingUpdate(data));
        // The confirmation takes its own confirm payload, separate from the pending update data.
        app.MapPost(ApiRoute.SubscriberUpdateConfirm, (PostSubscriberUpdateConfirmData data, ISubscriberService service) =>
            service.SubscriberUpdateConfirm(data));

        // Sign-up forms, their places on the site and marketing events
        app.MapGet(ApiRoute.SignupFormK, async (string signupFormK, ISignupFormRepository repository) =>
            OkOrNotFound(await repository.GetByIDAsync(signupFormK)));
        // A sign-up form location key that is not found yields 404.
        app.MapGet(ApiRoute.SignupFormLocationK, async (int signupFormLocationK, ISignupFormRepository repository) =>
            OkOrNotFound(await repository.GetLocationByIDAsync(signupFormLocationK)));
        // Sign-up forms looked up by marketing event also answer 404 when none is found.
        app.MapGet(ApiRoute.SignupFormMarketingEventK, async (string marketingEventK, ISignupFormRepository repository) =>
            OkOrNotFound(await repository.GetByMarketingEventAsync(marketingEventK)));
        // The marketing event itself is read by its key, and a missing one gives 404.
        app.MapGet(ApiRoute.MarketingEventK, async (string marketingEventK, ISignupFormRepository repository) =>
            OkOrNotFound(await repository.GetMarketingEventByIDAsync(marketingEventK)));

        // Email verification (the address is placed in the path unencoded, so it may hold '/')
        app.MapGet(ApiRoute.NeverBounceCheckOne.Replace("{email}", "{*email}"), (string email, INeverBounceService service) =>
            service.CheckOneAsync(email));

        // The CRM: its forms, and the leads its embedded sign-up form reports (posted as a form)
        app.MapPost(ApiRoute.CrmForm, async (GetCrmFormRequest request, ICrmService service) =>
            OkOrNotFound(await service.GetFormAsync(request.FormType, request.Title, request.Year, request.Edition)));
        // DisableAntiforgery exempts this endpoint from antiforgery validation, so a form post
        // that carries no antiforgery token is still accepted.
        app.MapPost(ApiRoute.VirtuousLeadFormSubmit, async (HttpRequest request, ICrmService service) =>
        {
            // The form is read before the wrapper runs, so any exception from reading it is not
            // turned into a 400 by BadRequestOnArgument.
            var form = await request.ReadFormAsync();
            // Field "v" becomes an int when it parses and null otherwise: "42" gives 42, while
            // "abc" or a missing field gives null. The fields "e", "r" and "p" go through
            // StringValues' conversion to string, which gives null when a field is absent.
            return await BadRequestOnArgument(async () => Results.Ok(await service.RecordLeadAsync(
                int.TryParse(form["v"], out var voterK) ? voterK : null, form["e"], form["r"], form["p"])));
        }).DisableAntiforgery();

        // Contact us
        app.MapPost(ApiRoute.ContactUs, (ContactUsFormModel form, IContactMessageService service) =>
            BadRequestOnArgument(async () =>
            {
                // Every field of the form goes to SendAsync; an ArgumentException thrown there
                // becomes a 400 with its message.
                await service.SendAsync(form.ContactReason, form.FirstName, form.LastName, form.State, form.Email,
                    form.Subject, form.Message, form.VoterK, form.PartnerK);
                // A successful send returns 200 with no body.
                return Results.Ok();
            }));

        // Pray for leaders
        app.MapPost(ApiRoute.PrayForLeader, (PrayForLeadersFormModel form, IPflRepository repository) =>
            BadRequestOnArgument(async () => Results.Ok(await repository.SubscribeAsync(new PflSubscriberModel
            {
                VoterK = form.VoterK,
                FirstName = form.FirstName,
                LastName = form.LastName,
                EmailAddress = form.EmailAddress,
                Address = form.NormalizedAddress?.NormalizedAddress ?? form.VotingAddress,
                PartnerK = form.PartnerK,
                HowFoundK = form.HowFound?.HowFoundK ?? form.HowFoundK,
                AdditionalInformation = form.AdditionalInformation,
            }))));
        // The rest of the path, since the client puts the address in it unencoded (it may hold '/').
        app.MapDelete(ApiRoute.PrayForLeaderEmail.Replace("{emailAddress}", "{*emailAddress}"), async (string emailAddress, IPflRepository repository) =>
            Results.Ok(await repository.UnsubscribeAsync(emailAddress)));
        // Returns the list of "how found" options, which the prayer sign-up refers to through
        // HowFoundK.
        app.MapGet(ApiRoute.HowFound, (IPflRepository repository) => repository.GetHowFoundAsync());

        // Postcards
        app.MapPost(ApiRoute.PostcardCreative, async (PostcardCreativeRequest request, IPostcardMailingService service) =>
            OkOrNotFound(await service.GetCreative(request)));
        // A postcard mailing address that the service cannot produce yields 404.
        app.MapPost(ApiRoute.PostcardMailingAddress, async (PostcardMailingAddressRequest request, IPostcardMailingService service) =>
            OkOrNotFound(await service.GetPostcardMailingAddress(request)));
    }

    /// <summary>200 with the value, or 404 when the service found nothing.</summary>
    private static IResult OkOrNotFound<T>(T? value) => value is null ? Results.NotFound() : Results.Ok(value);

    /// <summary>The result of the call, or 400 with the reason when the input was refused.</summary>
    private static async Task<IResult> BadRequestOnArgument(Func<Task<IResult>> call)
    {
        // Only ArgumentException and its subclasses, such as ArgumentNullException and
        // ArgumentOutOfRangeException, are caught; any other exception propagates.
        try
        {
            return await call();
        }
        catch (ArgumentException e)
        {
            // The exception's message becomes the body of the 400, so the caller sees why the
            // input was refused.
            return Results.BadRequest(e.Message);
        }
    }
}
