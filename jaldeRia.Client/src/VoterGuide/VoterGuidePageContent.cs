/*
 * Holds the editable texts of the voter guide pages as one object whose members must all be set
 * when it is built, so an object initializer cannot leave any text out. Pages receive it as a
 * cascading value and read single fields from it. Some of these fields contain double-bracket
 * tokens that are replaced with election data before they are shown.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.VoterGuide
{
	/// <summary>
	/// Holds the editable texts of the teltanix pages; Id names this content set, so changing it
	/// detaches the page from its stored texts.
	/// </summary>
	public class VoterGuidePageContent : IContents
	{
		public const string Id = "VoterGuidePageContent";

		public required string NoAddressHeroTitle { get; init; }
		public required string NoAddressHeroSubtitle { get; init; }
		public required string InvalidAddresErrorMessage { get; init; }
		public required string ComingSoon { get; init; }
		public required string RecentElections { get; init; }
		public required string UpcomingElections { get; init; }

		/// <summary>
		/// These members are also required, so an object initializer must still set each one. The
		/// literal default is kept only when construction skips that check, such as through a
		/// constructor marked SetsRequiredMembers.
		/// </summary>
		public required string Endorsements { get; init; } = "Endorsements";
		public required string Contributions { get; init; } = "Contributions";
		public required string Scorecards { get; init; } = "Scorecards";
		public required string Questionnaire { get; init; } = "Questionnaire";
		public required string Arguments { get; init; } = "Arguments";
		public required string FinancialData { get; init; } = "Financial Data";
		public required string OtherInformation { get; init; } = "Other Information";
		public required string WorkingOnTitle { get; init; }
		/// <summary>
		/// VoterGuideComingSoon.GetTitle fills [[election_day:MMM dd, yyyy]] and [[release_date:MMM
		/// dd, yyyy]] with dates written in that three-letter month, two-digit day and four-digit
		/// year pattern. It replaces [[statename]] with the state's Text. A token spelled any other
		/// way stays in the title unchanged.
		/// </summary>
		public required string ComingSoonTitle { get; init; }
		public required string DownloadListButtonText { get; init; }
		public required string PrintListButtonText { get; init; }
		public required string EmailListButtonText { get; init; }
		public required string ShareListButtonText { get; init; }
		public required string PreparedWith { get; init; }
		public required string PreparingWith { get; init; }

		public required string ActBannerHeader { get; init; }
		public required string CandidateListElectionBlurb { get; init; }
		public required string CandidateListElectionRaceNotReadyBlurb { get; init; }
		public required string CandidateResearchElectionBlurb { get; init; }
		public required string CandidateResearchElectionNotReadyBlurb { get; init; }

		public required string OtherRacesOnBallotTitle { get; init; }
		public required string OtherRacesOnBallotMessage { get; init; }
		public required string OtherPresidentialElections { get; init; }
		public required string OtherPresidentialMessage { get; init; }

		public required string VoterGuideLinksTitle { get; init; }
		public required string MyVoterGuide { get; init; }
		public required string PresidentialBallot { get; init; }
		public required string AllCoveredRaces { get; init; }
		public required string CandidateList { get; init; }
		public required string AllCoveredRacesPriorToEvaluation { get; init; }

		/// <summary>
		/// The three attribution texts correspond to the coming soon, working on and prepared
		/// stages. Each default contains a [[collaborator]] token in the same double-bracket form
		/// that ReplacementTags handles.
		/// </summary>
		public required string PartnerAttributionComingSoon { get; init; } = "Preparing in cooperation with [[collaborator]]";
		public required string PartnerAttributionWorkingOn { get; init; } = "Working in cooperation with [[collaborator]]";
		public required string PartnerAttributionElection { get; init; } = "Prepared in cooperation with [[collaborator]]";

		public required string SeoTitle { get; init; }
		public required string SeoKeywords { get; init; }
		public required string SeoDescription { get; init; }

		public required string GetInformedTitle { get; init; } = "Get Informed";
		public required string ViewCandidateProfileLink { get; init; } = "View candidate profile";

		public required string FooterTextTemplate { get; init; }
	}
}
