namespace jaldeRia.Client.Components.CandidateProfile
{
    /// <summary>
    /// State of candidate profile section: section content and a boolen that
    /// determines whether to show the disclaimer associated with the section's
    /// content.
    /// </summary>
    public class CandidateProfileSectionModel
    {
        /// <summary>
        /// Identifies section content, see also CandidateHelper.CandidateProfileSectionNames
        /// </summary>
        public required CandidateProfileSectionTypes Id { get; set; }

        /// <summary>
        /// Content of the candidate profile section.
        /// </summary>
        public required string Text { get; set; }

        /// <summary>
        /// If true, disclaimer associated with this section should be shown with this candidate's
        /// profile.
        /// </summary>
        public bool ShowDisclaimer { get; set; } = false;

        /// <summary>
        /// If true, this profile section's data have been downloaded.
        /// </summary>
        public bool HasData { get; set; } = false;

        /// <summary>
        /// If true, this candidates profile section did not download because of an error.
        /// </summary>
        public bool HasError { get; set; } = false;

        /// <summary>
        /// If true, we have tried to download data for this section.
        /// </summary>
        public bool HasReturned { get; set; } = false;
    }
}
