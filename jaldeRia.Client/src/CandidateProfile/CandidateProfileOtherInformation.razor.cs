/*
 * Fetches a candidate's "other information" notes at most once per component instance and records
 * the outcome (returned, has data, disclaimer, error) on the shared section entry from the
 * cascaded dictionary. It then hands that entry to the parent through OnLoaded.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Common.Models;
using IVG.Data.Models;
using IVG.Data.Records.VGFinal;
using jaldeRia.Shared.Services.Election;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile
{
    public partial class CandidateProfileOtherInformation : IVG_ComponentBase
    {
        [CascadingParameter] CandidateProfileContent _content { get; set; }
        [CascadingParameter(Name = "CandidateProfileSections")] private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel> _candidateProfileSections { get; set; }
        [Parameter] public GetCandidateRequest Request { get; set; } = new();
        [Parameter] public Action<CandidateProfileSectionModel> OnLoaded { get; set; }

        /// <summary>
        /// Starts at -1 and is set to 5 on the first real fetch, which makes later calls return
        /// null without a request.
        /// </summary>
        int _key = -1;
        bool ShowDisclaimer(CandidateProfileNotesModel candidate)
        {
            return candidate.Notes.Any(x => x.ShowDisclaimer == true);
        }

        private async Task<CandidateProfileNotesModel> FetchCandidateNotes(GetCandidateRequest request)
        {
            // Returns before the guard is set, so a call made before the dictionary cascades in
            // can be retried.
            if (_candidateProfileSections == null)
            {
                return null!;
            }
            if (_key == 5)
            {
                return null!;
            }

            _key = 5;
            CandidateProfileNotesModel response = null!;

            var section = _candidateProfileSections[CandidateProfileSectionTypes.OtherInformation];
            // Marked as returned before the call, so a failure still counts as returned.
            section.HasReturned = true;
            try
            {
                // Changes the caller's request object in place, which selects the OtherInformation
                // note section.
                request.NoteSectionK = (int)NoteSections.OtherInformation;
                response = (await ApiElectionService.GetCandidateNotesAsync(request)).FirstOrDefault()!;
                if (response?.HaveNotes == true)
                {
                    section.HasData = true;
                    section.ShowDisclaimer = ShowDisclaimer(response);
                }
                else
                {
                    // Only the first result is used, and a result without notes is turned into
                    // null, leaving HasData unset.
                    response = null!;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Exception fetching the OtherInformation notes.");
                section.HasError = true;
            }

            // The callback runs on success, on empty results and on errors, but not when either
            // guard returns early.
            OnLoaded?.Invoke(section);
            return response;
        }
    }
}
