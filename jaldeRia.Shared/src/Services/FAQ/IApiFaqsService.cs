using IVG.Data.Models;
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.FAQ;

/// <summary>
/// FAQ lookups made by the browser through the web API: a page of FAQs and the tags that can
/// filter them.
/// </summary>
public interface IApiFaqsService
{
    Task<PagedResults<QuestionAnswerModel>> QueryFaqs(GetFaqsRequest request);
    Task<IEnumerable<QuestionAnswerTagModel>> GetFilterableTags(GetFaqTagsRequest request);
}
