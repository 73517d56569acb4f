/*
 * Async FAQ reads for the filterable tags, a single entry and a paged query, each possibly null.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.FAQ;

public interface IFaqsService
{
    Task<IEnumerable<QuestionAnswerTagModel>?> GetFilterableTags(GetFaqTagsRequest request);
    Task<QuestionAnswerModel?> GetFaq(GetFaqRequest request);
    Task<PagedResults<QuestionAnswerModel>?> QueryFaqs(GetFaqsRequest request);
}
