// Registers the stand-ins of the site's own data (content, FAQs, articles, issue articles,
// partners, store items, cultures, sign-up forms, email templates, postcards, voters, visits,
// subscribers) and of the outside services the site's forms reach (email, email verification,
// the CRM, the shared cache).

using IVG.Data.Repositories.VG;
using IVG.Data.Repositories.VgHistory;
using IVG.Libs.Cache;
using IVG.Libs.Crm;
using IVG.Libs.NeverBounce;
using IVG.Libs.Services;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Stubs;

public static partial class StubServiceCollectionExtensions
{
    static partial void AddSiteStandIns(IServiceCollection services)
    {
        services.AddScoped<IVoterWebContentRepository, VoterWebContentRepository>();
        services.AddScoped<IQuestionAnswerRepository, QuestionAnswerRepository>();
        services.AddScoped<IArticleRepository, ArticleRepository>();
        services.AddScoped<IIssueArticleRepository, IssueArticleRepository>();
        services.AddScoped<IPartnerRepository, PartnerRepository>();
        services.AddScoped<IStoreItemRepository, StoreItemRepository>();
        services.AddScoped<ICultureInfoRepository, CultureInfoRepository>();
        services.AddScoped<IPostCardMailingRepository, PostCardMailingRepository>();
        services.AddScoped<IEmailTemplateRepository, EmailTemplateRepository>();
        services.AddScoped<ISignupFormRepository, SignupFormRepository>();
        services.AddScoped<IVoterRepository, VoterRepository>();
        services.AddScoped<IVisitRepository, VisitRepository>();
        services.AddScoped<IVisitContactRepository, VisitContactRepository>();
        services.AddScoped<ISubscriberRepository, SubscriberRepository>();
        // IPflRepository is registered by the shared library's AddServerOnlyServices.

        services.AddSingleton<IEmailService, FileEmailService>();
        services.AddScoped<IContactMessageService, ContactMessageService>();
        services.AddSingleton<INeverBounceService, NeverBounceService>();
        services.AddSingleton<ICrmService, CrmService>();

        // The shared cache the server's decorators use; registered last, so it takes the place of
        // any other IDistributedCache.
        services.AddSingleton<ClearableDistributedCache>();
        services.AddSingleton<IDistributedCache>(sp => sp.GetRequiredService<ClearableDistributedCache>());
    }
}
