/*
 * Code-behind for a dialog that loads saved print options for the guide's election, lets the user
 * toggle candidates and ballot measures, and opens a print page. OnParametersSetAsync fills
 * _shareOptions once per election key, and only when AppState reports local storage as available.
 * The option and click handlers then change that shared object and save it through
 * ShareOptionsService after every change. OnPrintClick bundles the current selections with the
 * guide, serializes and gzips them, and stores the result under "PrintViewProps" before opening
 * "/print-ballot" in a new window.
 */
using Blazored.LocalStorage;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.ShareVoterGuide;
using jaldeRia.Shared.Services.BrowserInfo.LocalStorage;
using jaldeRia.Shared.Services.ShareOptions;
using IVG.Libs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;
using System.Text.Json;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide
{
    public partial class ShareVoterGuideOkView : IVG_ComponentBase
    {
        [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }
        [Parameter] public required Shared.Models.VoterGuideModel VoterGuide { get; set; }
        [Parameter] public required ShareVoterGuideContent Content { get; set; }
        [Parameter] public required List<IEnumerable<IVG.Data.Records.VGFinal.VgFinalRaceCandidateRecord>> CandidateLists { get; set; }
        [Parameter] public required EventCallback<MouseEventArgs> OnCancelClick { get; set; }
        [Parameter] public required string FooterText { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; } = null!;
        [Inject] private IShareOptionsService ShareOptionsService { get; set; } = null!;
        [Inject] private ILocalStorageCapabilitiesService LocalStorageCapabilitiesService { get; set; } = null!;

        /// <summary>
        /// Key of the election whose options are loaded. It starts at -1, which is also the
        /// fallback when there is no published election, so a guide without one returns early.
        /// </summary>
        private int _elecK = -1;
        private DotNetObjectReference<ShareVoterGuideOkView> _objRef = null!;
        private bool _loading = true;
        private ShareOptions _shareOptions = null!;
        private IEnumerable<IVG.Data.Models.VG.PoliticalOfficeLevelModel> OfficeLevels => (VoterGuide.BallotInfo.PublishedElection?.OfficeLevels ?? []).OrderBy(x => x.OfficeLevelK);
        /// <summary>
        /// Rebuilt and re-sorted by OfficeSeqK on every access, so each read gives a new list.
        /// </summary>
        private List<IVG.Data.Records.VGFinal.VgFinalBallotMeasureRecord> _ballotMeasures => (VoterGuide.BallotInfo?.PublishedElection?.BallotMeasures ?? []).OrderBy(x => x.OfficeSeqK).ToList();

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Returns early when the election key is unchanged, so later parameter updates keep
            // the in-memory selections instead of reloading them.
            if (_elecK == (VoterGuide.BallotInfo.PublishedElection?.ElecK ?? -1))
            {
                return;
            }

            _elecK = VoterGuide.BallotInfo.PublishedElection!.ElecK;

            if (AppState.IsLocalStorageAvailable)
            {
                var shareOptions = await ShareOptionsService.GetPrintOptions(_elecK);
                // With no saved options, this starts fresh ones tied to this election.
                _shareOptions = shareOptions ?? new ShareOptions { ElecK = _elecK };
            }

            _loading = false;
            StateHasChanged();
        }

        private async Task OnSelectedPrintOptionChanged(PrintOptions newValue)
        {
            _shareOptions.SelectedOption = newValue;
            // Until the user toggles an item, changing the option resets the selections. PrintAll
            // clears both lists; any other option selects every item. For example, two candidate
            // lists of 3 and 2 give 5 selected keys.
            if (!_shareOptions.HasMadeSelections)
            {
                _shareOptions.SelectedCanKs = newValue == PrintOptions.PrintAll ? [] : CandidateLists.SelectMany(list => list.Select(c => c.CanK)).ToList();
                _shareOptions.SelectedBallotMeasures = newValue == PrintOptions.PrintAll ? [] : _ballotMeasures.Select(c => c.BallotMeasureK).ToList();
            }

            await ShareOptionsService.SavePrintOptions(_shareOptions);
        }

        private async Task OnCandidateClick(int canK)
        {
            // Once set, later option changes keep these manual selections.
            if (!_shareOptions.HasMadeSelections)
            {
                _shareOptions.HasMadeSelections = true;
            }

            // Remove returns false when the key is absent, so this toggles: a present key is
            // removed and a missing one is added.
            if (!_shareOptions.SelectedCanKs.Remove(canK))
            {
                _shareOptions.SelectedCanKs.Add(canK);
            }

            await ShareOptionsService.SavePrintOptions(_shareOptions);
            StateHasChanged();
        }

        private async Task OnBallotMeasureClick(int key)
        {
            if (!_shareOptions.HasMadeSelections)
            {
                _shareOptions.HasMadeSelections = true;
            }

            if (!_shareOptions.SelectedBallotMeasures.Remove(key))
            {
                _shareOptions.SelectedBallotMeasures.Add(key);
            }

            await ShareOptionsService.SavePrintOptions(_shareOptions);
            StateHasChanged();
        }

        private async Task OnPrintClick()
        {
            try
            {
                // The ToList calls copy the selection lists, so toggles made after printing don't
                // alter this snapshot.
                var model = new PrintView.PrintViewProps
                {
                    VoterGuide = VoterGuide,
                    PrintOption = _shareOptions.SelectedOption,
                    SelectedCanKs = _shareOptions.SelectedCanKs.ToList(),
                    AddressLeadText = Content.AddressLeadText,
                    CandidateLists = CandidateLists,
                    SelectedBallotMeasureKs = _shareOptions.SelectedBallotMeasures.ToList(),
                    BallotMeasures = _ballotMeasures,
                    FooterText = FooterText
                };

                var json = JsonSerializer.Serialize(model);
                var compressed = GZip.Compress(json);
                // Stored before the window opens, so the entry is already in place when the new
                // page loads.
                await LocalStorage.SetItemAsync("PrintViewProps", compressed);
                await JsRuntime.InvokeVoidAsync("open", "/print-ballot", "_blank");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed print shows the user nothing
                // here.
                Logger.LogError("Error in OnPrintClick:", ex);
            }
        }
    }
}
