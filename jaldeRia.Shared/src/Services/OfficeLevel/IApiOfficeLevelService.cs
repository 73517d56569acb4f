/*
 * Async query that maps a GetOfficeLevelsRequest to OfficeLevelResponse items.
 */
namespace jaldeRia.Shared.Services.OfficeLevel;

public interface IApiOfficeLevelService
{
    Task<IEnumerable<OfficeLevelResponse>> GetOfficeLevels(GetOfficeLevelsRequest getOfficeLevelRequest);
}
