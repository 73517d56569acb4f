/*
 * Fetches FAQ data from the remote API by posting each request object to an FAQ route through the
 * shared API client. It also implements IFaqsService, so it can stand where the repository-backed
 * FaqsService is expected. The methods differ on failure: a paged query throws, while a single FAQ
 * or the tag list falls back to an empty model or list.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;
using jaldeRia.Shared.Const;

namespace jaldeRia.Shared.Services.FAQ
{
    public class ApiFaqsService : IApiFaqsService, IFaqsService
    {
        private IIVG_ApiService _apiService;

        public ApiFaqsService(IIVG_ApiService _apiService)
        {
            this._apiService = _apiService;
        }

        public async Task<PagedResults<QuestionAnswerModel>> QueryFaqs(GetFaqsRequest request)
        {
            var httpResponse = await _apiService.PostAsync<PagedResults<QuestionAnswerModel>>("api/faq", request);
            if (httpResponse.HttpResponse?.IsSuccessStatusCode == true && httpResponse.Data is not null)
            {
                return httpResponse.Data;
            }

            // Unlike the other two methods, a failed or empty page result is raised as an
            // exception rather than replaced with an empty value.
            throw new Exception("Something went wrong when attempting to fetch FAQs");
        }

        public async Task<QuestionAnswerModel> GetFaq(GetFaqRequest request)
        {
            // The route is built from the FAQ id, and the whole request is also sent as the body.
            string route = ApiRoute.GetFaqK(request.FaqId);
            var httpResponse = await _apiService.PostAsync<QuestionAnswerModel>(route, request);
            if (httpResponse.HttpResponse?.IsSuccessStatusCode == true && httpResponse.Data is not null)
            {
                return httpResponse.Data;
            }

            return new QuestionAnswerModel();
        }

        public async Task<IEnumerable<QuestionAnswerTagModel>> GetFilterableTags(GetFaqTagsRequest request)
        {
            var httpResponse = await _apiService.PostAsync<IEnumerable<QuestionAnswerTagModel>>("api/faq-tag", request);
            if (httpResponse.HttpResponse?.IsSuccessStatusCode == true && httpResponse.Data is not null)
            {
                return httpResponse.Data;
            }

            return new List<QuestionAnswerTagModel>();
        }
    }


}
