using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Election;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.CandidateProfile;

/// <summary>
/// Biography section of the candidate profile: the section heading over the candidate's
/// background.
/// </summary>
public partial class CandidateProfileBiography : IVG_ComponentBase
{
    [CascadingParameter]
    private CandidateProfileContent? _content { get; set; }

    [CascadingParameter(Name = "CandidateProfileSections")]
    private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel>? _candidateProfileSections { get; set; }

    [Parameter]
    public GetCandidateRequest Request { get; set; } = new();

    [Parameter]
    public Action<CandidateProfileSectionModel>? OnLoaded { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();

        if (_candidateProfileSections == null)
            return;

        // The background always draws its headings, with a did-not-provide notice where the
        // candidate gave nothing, so this section always has something to show.
        var section = _candidateProfileSections[CandidateProfileSectionTypes.Biography];
        section.HasReturned = true;
        section.HasData = true;

        OnLoaded?.Invoke(section);
    }
}
