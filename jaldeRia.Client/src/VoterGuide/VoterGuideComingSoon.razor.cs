using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Models;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.VoterGuide
{
	public partial class VoterGuideComingSoon : IVG_ComponentBase
	{
		[CascadingParameter] private VoterGuideModel? _voterGuide { get; set; }
		[CascadingParameter] private VoterGuidePageContent? _pageContent { get; set; }

		/// <summary>
		/// Fills ComingSoonTitle in three passes: election day, estimated release date, then state
		/// name, each with the MMM dd, yyyy pattern named in its tag.
		/// </summary>
		private string GetTitle()
		{
			// The cast throws if ElectionDay is null, and a missing page content or teltanix
			// cascade throws here too.
			return ReplacementTags.Replace(
				ReplacementTags.ReplaceAndFormatDate(
					ReplacementTags.ReplaceAndFormatDate(_pageContent.ComingSoonTitle, (DateTime)_voterGuide.BallotInfo.ElectionDay, "[[election_day:MMM dd, yyyy]]"),
						_voterGuide.BallotInfo.CreatedElection.EstimPublicOn, "[[release_date:MMM dd, yyyy]]"),
							_voterGuide.BallotInfo.USState.Text, "[[statename]]");
		}
	}
}
