/*
 * Declares voter creation, lookup by integer key and upsert, all asynchronous and all returning
 * the same response model.
 */
using jaldeRia.Shared.Services.Voter.Models;
using jaldeRia.Shared.Services.VoterGuide;

namespace jaldeRia.Shared.Services.Voter;

public interface IVoterService
{
    Task<VoterResponseModel> CreateOrGetVoter(VoterRequestModel? voterRequest);
    Task<VoterResponseModel> GetVoter(int voterK);
    Task<VoterResponseModel> UpsertVoter(VoterRequestModel? voterRequest);
}
