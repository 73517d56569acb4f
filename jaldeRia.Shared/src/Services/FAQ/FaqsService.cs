/*
 * Answers FAQ queries from the question-and-answer repository by building lists of LINQ filter
 * expressions and a comma-separated string of include paths for the related translation and tag
 * entities. Paged queries only consider FAQs with filled translations in the requested culture,
 * and can be narrowed by tag keys and a search term. Single lookups go by numeric key, and tags
 * are limited to the filterable ones.
 */
using System.Linq.Expressions;
using System.Text;
using IVG.Data.Db.VG;
using Microsoft.Extensions.Caching.Distributed;
using IVG.Data.Repositories.VG;
using Microsoft.Extensions.Logging;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Data.Models;
using jaldeRia.Shared.Const;

namespace jaldeRia.Shared.Services.FAQ
{
    public class FaqsService : IFaqsService
    {
        private IQuestionAnswerRepository _repository;

        public FaqsService(IQuestionAnswerRepository _repository, ILogger<FaqsService> _logger )
        {
            this._repository = _repository;            
        }

        public async Task<PagedResults<QuestionAnswerModel>> QueryFaqs(GetFaqsRequest request)
        {
            // There are two base filters. An FAQ needs a localized entry in the request culture
            // with non-empty TranslationDataT text, and one with non-empty
            // TranslationDataTNavigation text.
            List<Expression<Func<QuestionAnswerN, bool>>> expressions  = new(2){
                qa => qa.QuestionAnswerLs.Any(a => a.CultureInfoK == request.CultureInfoK && a.TranslationDataT.Value != "" && a.TranslationDataT.Value != null),
                qa => qa.QuestionAnswerLs.Any(a => a.CultureInfoK == request.CultureInfoK && a.TranslationDataTNavigation.Value != "" && a.TranslationDataTNavigation.Value != null),
            };

            if (request.TagKs.Any())
            {
                // Matches when any of the FAQ's tag links has a key listed in request.TagKs.
                expressions.Add(x => x.QuestionAnswerTagQuestionAnswerRs.Any(t=> request.TagKs.Contains(t.QuestionAnswerTagK)));
            }
            
            if (!string.IsNullOrEmpty(request.Search))
            {
                // The search ignores case by lowering both sides. A hit in either localized text
                // in the request culture matches, as does a hit in any translation of any linked
                // tag, whatever its culture.
                expressions.Add(q => q.QuestionAnswerLs.Any(l => l.CultureInfoK == request.CultureInfoK && l.TranslationDataT.Value.ToLower().Contains(request.Search.ToLower()))
                                  || q.QuestionAnswerLs.Any(l => l.CultureInfoK == request.CultureInfoK && l.TranslationDataTNavigation.Value.ToLower().Contains(request.Search.ToLower()))
                                  || q.QuestionAnswerTagQuestionAnswerRs.Any(t=> t.QuestionAnswerTagKNavigation.QuestionAnswerTagLs.Any(tagL => tagL.TranslationDataT.Value.ToLower().Contains(request.Search.ToLower())))
                                );
            }

            // Navigation paths for the repository to load, joined with commas into one string.
            var includeEntities = new StringBuilder()
                .AppendJoin(',',
                    "QuestionAnswerTagQuestionAnswerRs.QuestionAnswerTagKNavigation.QuestionAnswerTagLs",
                    "QuestionAnswerLs.TranslationDataT",
                    "QuestionAnswerLs.TranslationDataTNavigation")
                .ToString();
            
            var result = await _repository.GetPagedItemsAsync(expressions, includeEntities, request.Page, request.PageSize);
            return result;
        }

        public async Task<QuestionAnswerModel> GetFaq(GetFaqRequest request)
        {           
            // A non-numeric id such as "abc" returns null without touching the repository, while
            // "12" looks up key 12.
            if(!int.TryParse(request.FaqId, out var faqK))
            {
                return default!;
            }                        

            var faq = await _repository.GetByIDAsync(faqK);
            return faq;
        }

        public async Task<IEnumerable<QuestionAnswerTagModel>> GetFilterableTags(GetFaqTagsRequest request)
        {
            List<Expression<Func<QuestionAnswerTagT, bool>>> expressions = new()
            {
              x => x.Filterable == true
            };                       

            var faqs = await _repository.GetAsync(expressions, "QuestionAnswerTagLs.TranslationDataT");

            return faqs;
        }



    }
}
