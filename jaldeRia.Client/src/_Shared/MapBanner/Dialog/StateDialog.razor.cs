/*
 * Shows a dialog for one US state. It builds a request from the StateProps parameter, loads
 * election links, the state model and localized content in parallel, and bundles them into one
 * private result type. Closing goes through the cascaded MudDialog instance. On first render, a JS
 * call adds a pointer-events-none class to the dialog container.
 */
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;

using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.MapBanner.States;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Utilities.Const;

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

using MudBlazor;

using Serilog;

namespace jaldeRia.Client.Components._Shared.MapBanner.Dialog;

public partial class StateDialog : IVG_ComponentBase
{
    [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }

    [Parameter] public required StateProps State { get; set; }

    /// <summary>
    /// This is rebuilt on every read, so it always reflects the current State and
    /// AppState.MrCulture. StateK is the enum name as text.
    /// </summary>
    private StateDialogRequest R => new()
    {
        State = State.UsState,
        ElectionLinkRequest = new()
        {
            StateK = State.UsState.ToString()
        },
        ContentRequest = new()
        {
            CultureInfoK = AppState.MrCulture,
            ComponentK = nameof(StateDialogContent)
        }
    };

    private async Task<StateDialogResult> FetchData(StateDialogRequest Request)
    {
        // The cache flag is copied onto both sub-requests here, just before the calls go out,
        // rather than when R is built.
        Request.ElectionLinkRequest.ClearCache = AppStateProvider.ClearCache;
        Request.ContentRequest.ClearCache = AppStateProvider.ClearCache;

        Task<ElectionLinkRecords> electionLinksTask = ApiElectionService.GetElectionLinks(Request.ElectionLinkRequest);
        // The service receives the lowercased enum name; for example, a value named Ohio is sent
        // as "ohio".
        Task<USStateModel> uSStateModelTask = ApiUSStateService.Get(Request.State.ToString().ToLower());
        Task<StateDialogContent> contentTask = ApiContentService.GetContents<StateDialogContent>(Request.ContentRequest);

        // All three calls run at once. Reading Result below cannot block because every task has
        // finished, and a failure in any call is thrown here instead.
        await Task.WhenAll([electionLinksTask, uSStateModelTask, contentTask]);

        return new StateDialogResult()
        {
            ElectionLinks = electionLinksTask.Result,
            StateModel = uSStateModelTask.Result,
            Content = contentTask.Result,
        };
    }

    private void OnClickOut()
    {
        MudDialog.Close();
    }

    private void OnClickOutsideHandlerFirstRender()
    {
        JsRuntime.InvokeVoidAsync("addClassToElementFoundByClass", "mud-dialog-container", "pointer-events-none");
    }

    private class StateDialogRequest
    {
        public required UsState State;

        public required GetElectionLinkRequest ElectionLinkRequest;

        public required ContentRequest ContentRequest;
    }

    private class StateDialogResult
    {
        public required ElectionLinkRecords ElectionLinks { get; init; }
        public required USStateModel StateModel { get; init; }
        public required StateDialogContent Content { get; init; }
    }
}
