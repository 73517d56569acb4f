/*
 * Records a page visit, plus any race visits, by posting to the API whenever the component's
 * identifying parameters change. On initialization it reads whether local storage is available.
 * Each parameter set compares a concatenation of the parameters' JSON with the last logged one and
 * posts only when they differ, so re-renders with the same values do not log again.
 */
using Blazored.LocalStorage;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VgHistory;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.BrowserInfo;
using jaldeRia.Shared.Services.BrowserInfo.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Serilog;
using Serilog.Context;

namespace jaldeRia.Client.Components._Shared;

public class LogVisit : IVG_ComponentBase
{
    /// <summary>
    /// Holds the parameter concatenation from the last logged visit, which is compared with
    /// currentHash.
    /// </summary>
    private string keyHash = "";
    private bool isPersistentVoter;

    [Inject] public required IBrowserInfoService BrowserInfoService { get; set; }
    [Inject] public required ILocalStorageCapabilitiesService LocalStorageCapabilities { get; set; }
    [Parameter] public required IVG.Data.Libs.DbEnums.WebPage WebPageK { get; set; }
    [Parameter] public string? ReferralType { get; set; }
    [Parameter] public string? StateK { get; set; }
    [Parameter] public int? ElecK { get; set; }
    [Parameter] public int? CandidateK { get; set; }
    [Parameter] public int? ArticleK { get; set; }
    [Parameter] public string? DonationPageName { get; set; }
    [Parameter] public string? AcquisitionSource { get; set; }
    [Parameter] public string? ExtraInformation { get; set; }
    [Parameter] public List<int>? RaceKs { get; set; }

    /// <summary>
    /// Not a digest: each parameter's ToJson output is joined in a fixed order, so a change in any
    /// listed parameter, including the order or contents of RaceKs, gives a different string.
    /// </summary>
    private string currentHash
    {
        get
        {
            return WebPageK.ToJson() +
                ReferralType.ToJson() +
                StateK.ToJson() +
                ElecK.ToJson() +
                CandidateK.ToJson() +
                ArticleK.ToJson() +
                DonationPageName.ToJson() +
                AcquisitionSource.ToJson() +
                ExtraInformation.ToJson() +
                RaceKs.ToJson();
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // Blazor finishes OnInitializedAsync before OnParametersSetAsync runs, so this flag is set
        // before the first visit is logged.
        var cstr = await LocalStorageCapabilities.GetLocalStorageCapabilities();

        isPersistentVoter = cstr.IsAvailable;
    }

    
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        //--- if the hash createed by the parameters has not changed, then do not re-log visit
        if (keyHash == currentHash)
        {
            return; // to prevent multiple executions of the same code
        }

        //--- Has changed, so update the hash and re-log visit
        keyHash = currentHash;
        await LogPageVisitAsync();
    }

    private async Task LogPageVisitAsync()
    {
        await IVG_ApiService.PostAsync<string>("api/visitPage", new VisitPageModel
        {
            VisitK = AppState.Voter.mrVisitK.GetValueOrDefault(),
            WebPageK = (int)WebPageK,
            StateK = StateK,
            ElecK = ElecK,
            CandidateK = CandidateK,
            ArticleK = ArticleK,
            DonationPageName = DonationPageName,
            AcquisitionSource = AcquisitionSource,
            ExtraInformation = ExtraInformation,
            IsPersistentVoter = isPersistentVoter
        });

        // Race visits are sent only after the page visit post completes, and they reuse the same
        // visit key.
        if (RaceKs?.Count > 0)
        {
            await LogRaceVisits(AppState.Voter.mrVisitK.GetValueOrDefault());
        }
    }

    
    private async Task LogRaceVisits(int visitK)
    {
        //--- add race visits 
        if (RaceKs?.Count > 0)
        {
            // Posts one request per race key, awaiting each in turn, and repeats the post for
            // duplicate keys. A null ElecK is sent as 0.
            foreach (var raceK in RaceKs)
            {
                await IVG_ApiService.PostAsync<string>("api/visitRace", new VisitRaceModel
                {
                    VisitK = visitK,
                    ElecK = ElecK.GetValueOrDefault(),
                    RaceK = raceK,
                    IsPersistentVoter = isPersistentVoter
                });
            }
        }
    }
}
