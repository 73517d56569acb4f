/*
 * Parameters for a large scorecard item: a PublishedScorecard and a callback that receives a
 * scorecard when information is requested.
 */
using IVG.Data.Models.VgFinal;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile
{
    public partial class CandidateScoreCardItemLarge : ComponentBase
    {
        [Parameter]
        public required PublishedScorecard Scorecard { get; set; }

        [Parameter]
        public required Action<PublishedScorecard> OnInformationClick { get; set; }
    }
}
