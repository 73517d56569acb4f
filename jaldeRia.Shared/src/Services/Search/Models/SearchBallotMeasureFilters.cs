/*
 * Ballot measure search filters; AreEmpty is true only when neither a state nor an election year
 * is set.
 */
namespace jaldeRia.Shared.Services.Search.Models
{
    public class SearchBallotMeasureFilters : ISearchFilters
    {
        public string? StateK { get; set; }
        public int? ElectionYear { get; set; }

        public bool AreEmpty()
        {
            return string.IsNullOrEmpty(StateK)
                && !ElectionYear.HasValue;
        }
    }
}
