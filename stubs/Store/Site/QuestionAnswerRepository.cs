// Stand-in for the maker's data library (IVG.Data.Repositories.VG.QuestionAnswerRepository): the
// FAQ entries and their tags, read from the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class QuestionAnswerRepository : IQuestionAnswerRepository
{
    private readonly DataStore _store;

    public QuestionAnswerRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The matching entries in the order of their keys.</summary>
    public Task<PagedResults<QuestionAnswerModel>> GetPagedItemsAsync(List<Expression<Func<QuestionAnswerN, bool>>> filters, string includeProperties, int page, int pageSize)
    {
        lock (_store.Sync)
        {
            var tags = TagEntities();
            var rows = SiteQuery.Where(_store.Faqs, row => ToEntity(row, tags), filters)
                .OrderBy(x => x.QuestionAnswerK)
                .Select(ToModel)
                .ToList();
            return Task.FromResult(SiteQuery.Page(rows, page, pageSize));
        }
    }

    /// <summary>The entry with the key; null when there is none.</summary>
    public Task<QuestionAnswerModel> GetByIDAsync(int questionAnswerK)
    {
        lock (_store.Sync)
        {
            var row = _store.Faqs.FirstOrDefault(x => x.QuestionAnswerK == questionAnswerK);
            return Task.FromResult(row == null ? null! : ToModel(row));
        }
    }

    /// <summary>The matching tags in the order of their keys.</summary>
    public Task<IEnumerable<QuestionAnswerTagModel>> GetAsync(List<Expression<Func<QuestionAnswerTagT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var tags = TagEntities();
            var rows = SiteQuery.Where(_store.FaqTags, row => tags[row.QuestionAnswerTagK], filters)
                .OrderBy(x => x.QuestionAnswerTagK)
                .Select(x => new QuestionAnswerTagModel
                {
                    QuestionAnswerTagK = x.QuestionAnswerTagK,
                    EnglishText = x.EnglishText,
                    SpanishText = x.SpanishText,
                    IconURL = x.IconURL,
                })
                .ToList();
            return Task.FromResult<IEnumerable<QuestionAnswerTagModel>>(rows);
        }
    }

    private Dictionary<int, QuestionAnswerTagT> TagEntities()
    {
        return _store.FaqTags.ToDictionary(x => x.QuestionAnswerTagK, x => new QuestionAnswerTagT
        {
            QuestionAnswerTagK = x.QuestionAnswerTagK,
            Filterable = x.Filterable,
            QuestionAnswerTagLs = new List<QuestionAnswerTagL>
            {
                new() { QuestionAnswerTagK = x.QuestionAnswerTagK, CultureInfoK = "en-US", TranslationDataT = Text(x.EnglishText) },
                new() { QuestionAnswerTagK = x.QuestionAnswerTagK, CultureInfoK = "es-US", TranslationDataT = Text(x.SpanishText) },
            },
        });
    }

    /// <summary>TranslationDataT holds the question, TranslationDataTNavigation the answer.</summary>
    private static QuestionAnswerN ToEntity(FaqRow row, IReadOnlyDictionary<int, QuestionAnswerTagT> tags)
    {
        return new QuestionAnswerN
        {
            QuestionAnswerK = row.QuestionAnswerK,
            QuestionAnswerLs = row.Languages.Select(x => new QuestionAnswerL
            {
                QuestionAnswerK = row.QuestionAnswerK,
                CultureInfoK = x.CultureInfoK,
                TranslationDataT = Text(x.Question),
                TranslationDataTNavigation = Text(x.Answer),
            }).ToList(),
            QuestionAnswerTagQuestionAnswerRs = row.TagKs.Where(tags.ContainsKey).Select(k => new QuestionAnswerTagQuestionAnswerR
            {
                QuestionAnswerK = row.QuestionAnswerK,
                QuestionAnswerTagK = k,
                QuestionAnswerTagKNavigation = tags[k],
            }).ToList(),
        };
    }

    private static QuestionAnswerModel ToModel(FaqRow row)
    {
        return new QuestionAnswerModel
        {
            QAK = row.QuestionAnswerK,
            Languages = row.Languages.Select(x => new QuestionAnswerLanguageModel
            {
                CultureInfoK = x.CultureInfoK,
                TranslationQuestionData = new TranslationDataModel { Value = x.Question ?? "" },
                TranslationAnswerData = new TranslationDataModel { Value = x.Answer ?? "" },
            }).ToList(),
        };
    }

    private static TranslationDataT Text(string? value) => new() { Value = value ?? "" };
}
