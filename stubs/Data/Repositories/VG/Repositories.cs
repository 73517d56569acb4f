// Stand-in for the maker's data library (IVG.Data.Repositories.VG): the repositories of the
// working voter-guide data. Each takes filter expressions over the entities (all must hold) and
// returns the matching rows as models; includeProperties names the related rows to load with them.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;

namespace IVG.Data.Repositories.VG;

public interface IElectionRepository
{
    /// <summary>Links to the matching created elections.</summary>
    Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinkAsync(List<Expression<Func<ElecT, bool>>> filters);

    Task<IEnumerable<ElectionModel>> GetAsync(List<Expression<Func<ElecT, bool>>> filters, string? includeProperties);

    Task<IEnumerable<PoliticalOfficeModel>> GetAsync(List<Expression<Func<OfficeT, bool>>> filters, string? includeProperties);
}

public interface IRaceRepository
{
    Task<IEnumerable<IVG.Data.Models.VG.RaceModel>> GetAsync(List<Expression<Func<RaceT, bool>>> filters, string? includeProperties);
}

public interface IPersRepository
{
    Task<IEnumerable<PersonModel>> GetAsync(List<Expression<Func<PersT, bool>>> filters, string? includeProperties);

    /// <summary>Whether the partner endorses the candidate.</summary>
    Task<bool> IsCandidatePartnerEndorsed(string partnerK, int? canK);
}

public interface IPartnerRepository
{
    Task<IEnumerable<PartnerModel>> GetAsync(Expression<Func<PartnerT, bool>> filter, string? includeProperties);

    /// <summary>The keys of the candidates the partner endorses.</summary>
    Task<List<int>> GetEndorsedCanKs(string partnerK);
}

public interface IQuestionAnswerRepository
{
    /// <summary>One page of the matching FAQ entries.</summary>
    Task<PagedResults<QuestionAnswerModel>> GetPagedItemsAsync(List<Expression<Func<QuestionAnswerN, bool>>> filters, string includeProperties, int page, int pageSize);

    Task<QuestionAnswerModel> GetByIDAsync(int questionAnswerK);

    Task<IEnumerable<QuestionAnswerTagModel>> GetAsync(List<Expression<Func<QuestionAnswerTagT, bool>>> filters, string? includeProperties);
}

public interface IArticleRepository
{
    /// <summary>One page of the matching articles, without their bodies.</summary>
    Task<PagedResults<ArticleLiteModel>> GetPagedArticleLitesByExpAsync(List<Expression<Func<ArticleT, bool>>> filters, string includeProperties, int page, int pageSize);

    Task<ArticleModel> GetByIDAsync(int articleK, string includeProperties);

    /// <summary>The article whose identifier (slug) is the given text.</summary>
    Task<ArticleModel> FindArticleAsync(string articleId, string includeProperties);

    Task<IEnumerable<ArticleTagModel>> GetArticleTagAsync(List<Expression<Func<ArticleTagT, bool>>> filters, string? includeProperties);

    /// <summary>The JPEG shown with a shared link to the article (found by key or slug); null when
    /// there is none.</summary>
    Task<byte[]?> GetArticleImageAsync(string articleId);
}

public interface IIssueArticleRepository
{
    /// <summary>The matching issue articles; all of them when no filter is given.</summary>
    Task<IEnumerable<IssueArticleModel>> GetAsync(List<Expression<Func<IssueArticleT, bool>>>? filters, string? includeProperties);
}

public interface IVoterWebContentRepository
{
    Task<IEnumerable<VoterWebContentKeyValuePairN>> GetAsync(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filters, string? includeProperties);
}

public interface IPostCardMailingRepository
{
    Task<IEnumerable<PostCardCreativeModel>> GetAsync(List<Expression<Func<PostCardCreativeT, bool>>> filters, string? includeProperties);

    Task<IEnumerable<PostCardMailingAddressModel>> GetAsync(List<Expression<Func<PostCardMailingAddressT, bool>>> filters, string? includeProperties);
}

public interface IEmailTemplateRepository
{
    Task<EmailTemplateModel> GetByID(int emailTemplateK);
}

public interface ISignupFormRepository
{
    Task<SignupFormModel> GetByIDAsync(string signupFormK);

    /// <summary>The sign-up forms used at one place of the site (a SignupFormLocation value).</summary>
    Task<SignupFormLocationModel?> GetLocationByIDAsync(int signupFormLocationK);

    Task<MarketingEventModel?> GetMarketingEventByIDAsync(string marketingEventK);

    /// <summary>The sign-up form the marketing event signs people up with.</summary>
    Task<SignupFormModel?> GetByMarketingEventAsync(string marketingEventK);
}
