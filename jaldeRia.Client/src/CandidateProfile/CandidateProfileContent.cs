using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.CandidateProfile
{
    /// <summary>
    /// Content labels in CandidateProfile components. Individual
    /// labels support paramameterized string formatting per component's context.
    /// </summary>
    public class CandidateProfileContent: IContents
    {
        public const string Id = "CandidateProfileContent";

        /// <summary>
        /// Candidate Profile.
        /// </summary>
        public required string Title { get; init; }

        /// <summary>
        /// Biography
        /// </summary>
        public required string Biography { get; init; }

        /// <summary>
        /// Scorecards
        /// </summary>
        public required string Scorecards { get; init; }

        /// <summary>
        /// Endorsements
        /// </summary>
        public required string Endorsements { get; init; }

        /// <summary>
        /// Financial Source Documents
        /// </summary>
        public required string FinancialSourceDocuments { get; init; }

        /// <summary>
        /// Selected Contributions
        /// </summary>
        public required string SelectedContributions { get; init; }

        /// <summary>
        /// Other Information
        /// </summary>
        public required string OtherInformation { get; init; }

        /// <summary>
        /// Questionnaire
        /// </summary>
        public required string Questionnaire { get; init; }

        /// <summary>
        /// Source
        /// </summary>
        public required string Source { get; init; }

        /// <summary>
        /// Basic Information - 'Name'
        /// </summary>
        public required string Name { get; init; }

        /// <summary>
        /// Basic Information - 'Party'
        /// </summary>
        public required string Party { get; init; }

        /// <summary>
        /// Basic Information - 'Election'
        /// </summary>
        public required string Election { get; init; }

        /// <summary>
        /// Basic Information - 'Election Year'
        /// </summary>
        public required string ElectionYear { get; init; }

        /// <summary>
        /// Basic Information - 'Race'
        /// </summary>
        public required string Race { get; init; }

        /// <summary>
        /// Basic Information - 'Incumbent'
        /// </summary>
        public required string Incumbent { get; init; }

        /// <summary>
        /// Basic Information - 'Links'
        /// </summary>
        public required string Links { get; init; }

        /// <summary>
        /// Biography - 'Education'
        /// </summary>
        public required string Education { get; init; }

        /// <summary>
        /// Biography - 'Work/Military Experience'
        /// </summary>
        public required string WorkMilitary { get; init; }

        /// <summary>
        /// Biography - 'Political Affiliations'
        /// </summary>
        public required string Affiliations { get; init; }

        /// <summary>
        /// Biography - 'Political Offices'
        /// </summary>
        public required string Offices { get; init; }

        /// <summary>
        /// Questionnaire - 'The candidate did not provide an answer.'
        /// </summary>
        public required string CandidateDidNotProvide { get; init; }

        /// <summary>
        /// Questionnaire - 'N/A'
        /// </summary>
        public required string NotAvailable { get; init; }

        /// <summary>
        /// Questionnaire - 'The candidate did not answer this question.'
        /// </summary>
        public required string CandidateDidNotAnswer { get; init; }

        /// <summary>
        /// Questionnaire - 'Conservative Organizations'
        /// </summary>
        public required string ConservativeOrganizations { get; init; }

        /// <summary>
        /// Questionnaire - 'Conservative Average'
        /// </summary>
        public required string ConservativeAverage { get; init; }

        /// <summary>
        /// Questionnaire - 'Liberal Organizations'
        /// </summary>
        public required string LiberalOrganizations { get; init; }

        /// <summary>
        /// Questionnaire - 'Liberal Average'
        /// </summary>
        public required string LiberalAverage { get; init; }

        /// <summary>
        /// Questionnaire - 'Conservative'
        /// </summary>
        public required string Conservative { get; init; }

        /// <summary>
        /// Questionnaire - 'Liberal'
        /// </summary>
        public required string Liberal { get; init; }

        /// <summary>
        /// Questionnaire - 'Other'
        /// </summary>
        public required string Other { get; init; }

        /// <summary>
        /// Campaign finance - 'Reported by candidate'
        /// </summary>
        public required string ReportedByCandidate { get; init; }

        /// <summary>
        /// Campaign finance - 'Received by candidate'
        /// </summary>
        public required string ReceivedByCandidate { get; init; }

        /// <summary>
        /// Campaign finance - 'Given by candidate'
        /// </summary>
        public required string GivenByCandidate { get; init; }

        /// <summary>
        /// Campaign finance - 'Given BY the candidate AND RECEIVED BY candidates for OTHER offices'.
        /// </summary>
        public required string QuestionnaireNote { get; init; }

        /// <summary>
        /// New Information - "V G data effective on {0}" - data update time
        /// </summary>
        public required string CapturedOn { get; init; }

        /// <summary>
        /// New Information - VG disclaimer.
        /// </summary>
        public required string DisclaimerNewInformation { get; init; }

        /// <summary>
        /// Endorsements disclaimer.
        /// </summary>
        public required string DisclaimerEndorsements { get; init; }

        /// <summary>
        /// Financial Source Documents disclaimer.
        /// </summary>
        public required string DisclaimerFinancialSourceDocuments { get; init; }

        /// <summary>
        /// Other Information disclaimer.
        /// </summary>
        public required string DisclaimerOtherInformation { get; init; }

        /// <summary>
        /// Questionnaire disclaimer.
        /// </summary>
        public required string DisclaimerQuestionnaire { get; init; }

        /// <summary>
        /// Questionnaire translation disclaimer.
        /// </summary>
        public required string DisclaimerTranslationQuestionnaire { get; init; }

        /// <summary>
        /// Section has no data.
        /// </summary>
        public required string NoData { get; init; }

        /// <summary>
        /// Financial source documents: office held.
        /// "Office held: "{X}""
        /// </summary>
        public required string OfficeHeld { get; init; }

        /// <summary>
        /// Office sought.
        /// "Office sought: "{Y}""
        /// </summary>
        public required string OfficeSought { get; init; }

        /// <summary>
        /// Label for "Back to Top" button.
        /// </summary>
        public required string BackToTop { get; init; }
    }
}
