/*
 * Candidate search filters that report whether none of them is set.
 */
using Castle.Core.Internal;
using System.Collections.Generic;

namespace jaldeRia.Shared.Services.Search.Models
{
    public class SearchCandidatesFilters : ISearchFilters
    {
        public string? StateK { get; set; }
        public int? OfficeLevelK { get; set; }
        public int? ElectionYear { get; set; }
        public IEnumerable<int> GradeKs { get; set; } = new List<int>();
        public bool? QuestionnaireCompleted { get; set; }

        /// <summary>
        /// A null OfficeLevelK formats as an empty string, so that check holds only when no office
        /// level is set. GradeKs counts as empty when it is null or has no items. Setting only
        /// StateK = "TX" makes the result false.
        /// </summary>
        public bool AreEmpty()
        {
            return string.IsNullOrEmpty(StateK)
                && string.IsNullOrEmpty(OfficeLevelK.ToString())
                && !ElectionYear.HasValue
                && !QuestionnaireCompleted.HasValue
                && Castle.Core.Internal.CollectionExtensions.IsNullOrEmpty(GradeKs);
        }
    }
}
