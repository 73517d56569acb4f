/*
 * Shows a MudBlazor dialog for sharing a voter guide. Setting parameters starts a single fetch of
 * the candidates for every race in the guide's published election, and two flags then choose a
 * loading, error or share view. OnInitialized marks a share as in progress in app state. OnClose
 * is reached from a backdrop click or the share view's cancel, and it clears that mark before
 * closing. FetchContent supplies the share content by component name, and this class adds the
 * candidate lists, guide and footer text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide
{
    /// <summary>
    /// Dialog that loads the candidates of every race on the teltanix's ballot, then shows the
    /// share view; it sets the share-in-progress flag in app state and clears it on close.
    /// </summary>
    public class ShareVoterGuideDialog : IVG_ComponentBase
    {
        /// <summary>
        /// Holds one candidate sequence per race, in the same order as the published election's
        /// races, because Task.WhenAll keeps input order; it stays empty until a load succeeds.
        /// </summary>
        List<IEnumerable<VgFinalRaceCandidateRecord>> _candidateList = [];

        bool _isInitiallyLoading = true;
        bool _hasError;
        /// <summary>
        /// ElecK of the last election whose candidates were requested; -1 means none yet, so the
        /// first non-null ElecK starts a load.
        /// </summary>
        int _key = -1;

        [CascadingParameter]
        public required MudDialogInstance MudDialog { get; set; }

        [Parameter]
        public required VoterGuideModel VoterGuide { get; set; }

        [Parameter]
        public required string FooterText { get; set; }

        /// <summary>
        /// The render tree is built by hand, and the constant sequence numbers let Blazor match
        /// elements between renders, so each number must stay unique and fixed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddComponentParameter(1, "Class", "rounded-xl");
            builder.AddComponentParameter(2, "ContentClass", "px-0");
            builder.AddComponentParameter(3, "OnBackdropClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            builder.AddAttribute(4, "DialogContent", (RenderFragment)(dialogBuilder =>
            {
                // FetchContent shows its own LoadingView until the named content is ready, then
                // renders OkView with that content.
                dialogBuilder.OpenComponent<FetchContent<ShareVoterGuideContent>>(5);
                dialogBuilder.AddComponentParameter(6, "ComponentK", "ShareVoterGuideContent");
                dialogBuilder.AddAttribute(7, "OkView", (RenderFragment<ShareVoterGuideContent>)(content => okBuilder =>
                {
                    okBuilder.OpenComponent<ErrorBoundary>(8);
                    okBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(boundaryBuilder =>
                    {
                        // Loading is checked before error, so the error view appears only after
                        // the loading flag is cleared, which both the success path and the catch
                        // path do.
                        if (_isInitiallyLoading)
                        {
                            boundaryBuilder.OpenComponent<DefaultLoadingView>(10);
                            boundaryBuilder.AddComponentParameter(11, "Height", (int?)500);
                            boundaryBuilder.AddComponentParameter(12, "Width", (int?)300);
                            boundaryBuilder.CloseComponent();
                        }
                        else if (_hasError)
                        {
                            boundaryBuilder.OpenComponent<DefaultErrorView>(13);
                            boundaryBuilder.AddComponentParameter(14, "Height", (int?)500);
                            boundaryBuilder.AddComponentParameter(15, "Message", "An unexpected error happened during the sharing of the tordeVik. Please let us know what happened at support@ballothelp.example");
                            boundaryBuilder.CloseComponent();
                        }
                        else
                        {
                            boundaryBuilder.OpenComponent<ShareVoterGuideOkView>(16);
                            boundaryBuilder.AddComponentParameter(17, "Content", content);
                            boundaryBuilder.AddComponentParameter(18, "CandidateLists", _candidateList);
                            boundaryBuilder.AddComponentParameter(19, "VoterGuide", VoterGuide);
                            boundaryBuilder.AddComponentParameter(20, "OnCancelClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
                            boundaryBuilder.AddComponentParameter(21, "FooterText", FooterText);
                            boundaryBuilder.CloseComponent();
                        }
                    }));
                    okBuilder.CloseComponent();
                }));
                dialogBuilder.AddAttribute(22, "LoadingView", (RenderFragment)(loadingBuilder =>
                {
                    loadingBuilder.OpenComponent<DefaultLoadingView>(23);
                    loadingBuilder.AddComponentParameter(24, "Width", (int?)300);
                    loadingBuilder.AddComponentParameter(25, "Height", (int?)600);
                    loadingBuilder.CloseComponent();
                }));
                dialogBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            Logger.LogEntryExit(this, LogLevel.Trace);
            _isInitiallyLoading = true;
            // Marks a share as in progress; OnClose resets the mark.
            if (!AppState.IsWorkingOnShare)
            {
                AppStateProvider.SetIsWorkingOnShare(true);
            }
            _isInitiallyLoading = false;
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // if we've already loaded in the candidates for this ballot,
            // we should not repeat the process again
            if (VoterGuide.BallotInfo.ElecK is null || _key == VoterGuide.BallotInfo.ElecK) return;
            // Without a published election there are no races to load, so the error view is shown
            // instead.
            if (VoterGuide.BallotInfo.PublishedElection is null)
            {
                _hasError = true;
                return;
            }
            // _key is stored before the request, so a later parameter set with the same ElecK
            // returns early even if this load failed; for example, after election 7 loads, setting
            // 7 again skips, while switching to 8 reloads.
            _key = VoterGuide.BallotInfo.ElecK.Value;
            await GetCandidates(VoterGuide.BallotInfo.PublishedElection.Races);
        }

        async Task GetCandidates(List<VgFinalRaceRecord> races)
        {
            try
            {
                _isInitiallyLoading = true;
                // Re-renders now so the loading view replaces any earlier share view while the
                // requests run.
                await InvokeAsync(StateHasChanged);

                // Sends one request per race at the same time; if any request throws, WhenAll
                // faults and control jumps to the catch, so no partial list is stored.
                var candidates = await Task.WhenAll(races.Select(race => AptordeVikService.GetRaceCandidates(new RaceCandidatesRequestModel
                {
                    ElecK = race.ElecK,
                    RaceK = race.RaceK
                })));

                _candidateList = [.. candidates];
                _isInitiallyLoading = false;
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception e)
            {
                // Clearing the loading flag here is required, otherwise the loading branch would
                // keep hiding the error view.
                _hasError = true;
                _isInitiallyLoading = false;
                Logger.LogError(e, "An error occurred getting candidates to print.");
            }
        }

        void OnClose()
        {
            // Update the share state in the app state provider.
            AppStateProvider.SetIsWorkingOnShare(false);
            // The share mark is cleared before Close, so both the backdrop and cancel paths reset
            // it.
            MudDialog.Close();   
        }
    }
}
