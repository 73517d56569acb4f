/*
 * Loads the financial-documents notes for a candidate profile and records the outcome on the
 * matching section model in the cascaded dictionary. FetchCandidateNotes sends its request at most
 * once per component instance. It marks the section as returned, then as having data, showing a
 * disclaimer, or having an error, and finally hands the section to OnLoaded.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Shared.Services.Election;
using Microsoft.AspNetCore.Components;


namespace jaldeRia.Client.Components.CandidateProfile;
public partial class CandidateProfileFinancialDocuments : IVG_ComponentBase
{
    [CascadingParameter]
    private CandidateProfileContent? _content { get; set; }

    [CascadingParameter(Name = "CandidateProfileSections")]
    private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel>? _candidateProfileSections { get; set; }

    /// <summary>
    /// Set to 4 on the first fetch, so any later call sees 4 and returns null without calling the
    /// API again.
    /// </summary>
    private int _key = -1;


    #region PARAMETERS
    [Parameter]
    public GetCandidateRequest Request { get; set; } = new(); // pass-in from parent
    [Parameter]
    public Action<CandidateProfileSectionModel>? OnLoaded { get; set; }

    #endregion PARAMETERS

    /// <summary>
    /// True when at least one note has its disclaimer flag set; an empty Notes list gives false.
    /// </summary>
    private bool ShowDisclaimer(CandidateProfileNotesModel candidate)
    {
        return candidate.Notes.Any(x => x.ShowDisclaimer);
    }

    /// <summary>
    /// api request to get notes
    /// </summary>
    private async Task<CandidateProfileNotesModel?> FetchCandidateNotes(GetCandidateRequest request)
    {
        if (_candidateProfileSections == null)
            return null;

        if (_key == 4)
            return null;
        _key = 4;

        CandidateProfileNotesModel? response = null;
        // This lookup sits outside the try, so the dictionary must already hold a
        // FinancialDocuments entry.
        var section = _candidateProfileSections[CandidateProfileSectionTypes.FinancialDocuments];
        section.HasReturned = true;

        try // api request
        {
            // The request is shared with the other sections (whose notes fetch sets its own
            // section on it), so this section's notes are asked for with a copy.
            var notesRequest = new GetCandidateRequest {
                CanK = request.CanK, RaceK = request.RaceK, ElecK = request.ElecK, NoteSectionK = 13,
                ClearCache = request.ClearCache, PublishedOrCreated = request.PublishedOrCreated,
                IncludeProperties = request.IncludeProperties, CultureInfoK = request.CultureInfoK
            };

            response = (await ApiElectionService.GetCandidateNotesAsync(notesRequest)).FirstOrDefault();
            // A missing first item and one whose HaveNotes is false both end as a null result,
            // with HasData left unset.
            if (response is not null && response.HaveNotes) // good response
            {
                section.HasData = true;
                section.ShowDisclaimer = ShowDisclaimer(response);
            }
            else // empty results
            {
                response = null;
            }
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Exception fetching the FinancialDocuments notes.");
            section.HasError = true;
        }

        // Invoked on every path that reaches the request: good data, empty results or a caught
        // exception.
        OnLoaded?.Invoke(section);
        return response;
    }
}
