/*
 * Election search filters; AreEmpty is true when state, office level and year are all unset,
 * because a null int? formats as an empty string.
 */
namespace jaldeRia.Shared.Services.Search.Models
{
    public class SearchElectionsFilters : ISearchFilters
    {
        public string? StateK { get; set; }
        public int? OfficeLevelK { get; set; }
        public int? ElectionYear { get; set; }

        public bool AreEmpty()
        {
            return string.IsNullOrEmpty(StateK)
                && string.IsNullOrEmpty(OfficeLevelK.ToString())
                && !ElectionYear.HasValue;
        }
    }
}
