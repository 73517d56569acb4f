/*
 * Turns the cascaded election and race into a candidates request, which GetCandidates passes to
 * AptordeVikService to fetch the race's candidate records.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.VoterGuide.Race;

public partial class RaceCandidatesBanner : IVG_ComponentBase
{
    [CascadingParameter] private VgFinalElectionRecord _election { get; set; }
    [CascadingParameter] private VgFinalRaceRecord _race { get; set; }
    [CascadingParameter(Name = "ClearCache")] private bool _clearCache { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // _key starts at -1, so the first parameter set always builds a request. Later sets for
        // the same race return here and keep the old request, even when _clearCache has changed.
        if (_key == _race.RaceK) return;
        _key = _race.RaceK;

        // The primary party key is sent only for within-party elections; a null IsWithinParty
        // counts as false.
        string? primParty = _election.IsWithinParty.GetValueOrDefault()
            ? _race.PrimaryPartyK :
            null;
        Request = new RaceCandidatesRequestModel
        {
            ElecK = _election.ElecK,
            RaceK = _race.RaceK,
            PrimaryPartyK = primParty,
            ClearCache = _clearCache
        };
    }

    private int _key = -1;
    private RaceCandidatesRequestModel? Request;

    private async Task<IEnumerable<VgFinalRaceCandidateRecord>> GetCandidates(RaceCandidatesRequestModel request)
    {
        return await AptordeVikService.GetRaceCandidates(request);
    }
}
