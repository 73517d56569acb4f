/*
 * Confirms either a new email subscription or a pending subscriber update, using an encrypted key
 * and an action passed in by the parent. Each time parameters are set, OnParametersSetAsync builds
 * an action-plus-key string and, when it differs from the last one, calls the matching confirm
 * method. Both methods look up a record through ApiSubscriberService and post a confirmation only
 * while its CrmSyncStatusK is below 1. Afterwards they either open a popup with the returned
 * message or navigate to the returned premium URL.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VgHistory;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.Subscriber.Models;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.Signup;

public partial class SubscriberConfirm : IVG_ComponentBase
{
    [Parameter] public required string EncryptedKey { get; set; } = string.Empty;

    [Parameter] public required ConfirmationActionEnum ConfirmationAction { get; set; }
    [Parameter] public EventCallback<ConfirmationActionEnum> ConfirmationActionChanged { get; set; }
    [Parameter] public EventCallback<string> EncryptedKeyChanged { get; set; }

    private string _key = "";

    public enum ConfirmationActionEnum
    {
        None,
        ConfirmSubscriber,
        ConfirmUpdate
    }

    protected override async Task OnParametersSetAsync()
    {
        // For example, ConfirmSubscriber with key "abc" gives "ConfirmSubscriber-abc"; a rerender
        // with the same action and key returns at the check below, while a change to either starts
        // a new confirmation.
        var key = ConfirmationAction.ToString() + "-" + EncryptedKey;
        await base.OnParametersSetAsync();

        if (_key == key)
        {
            return;
        }

        // The key is stored before the call, so a later parameter set does not start the same
        // pair again while it runs; a failed confirmation clears it to be tried again.
        _key = key;

        try
        {
            // None matches no case, so it only records the key.
            switch (ConfirmationAction)
            {
                case ConfirmationActionEnum.ConfirmSubscriber:
                    await ConfirmSubscription(EncryptedKey);
                    break;

                case ConfirmationActionEnum.ConfirmUpdate:
                    await ConfirmSubscriberUpdate(EncryptedKey);
                    break;
            }
        }
        catch (Exception e)
        {
            // Errors from the lookup, the state update, the confirm call or navigation end up here
            // and are logged, so they do not propagate out of the parameter-set cycle.
            Logger.LogError(e, e.Message);
            _key = "";
        }
    }

    private async Task ConfirmSubscription(string encryptedSubscriberK)
    {
        GetSubscriberRequest request = new()
        {
            EncryptedSubscriberK = encryptedSubscriberK
        };

        // A null response ends the method with nothing changed.
        EmailSubscriberResponse? subscriber = await ApiSubscriberService.GetOrCreateSubscriber(request);

        if (subscriber != null)
        {
            // UpdateSubscriber is called here only when the returned record is a different
            // subscriber, compared by EmailListSubscriberK.
            if (AppState.Subscriber.EmailListSubscriberK != subscriber.EmailListSubscriberK)
            {
                await AppStateProvider.UpdateSubscriber(subscriber);
            }

            // The status is read from AppState after any update above. A value below 1 means the
            // confirmation has not been posted, so it is set to 1 and saved before posting, and a
            // later pass skips this block while the state holds 1.
            if (AppState.Subscriber.CrmSyncStatusK < 1)
            {
                AppState.Subscriber.CrmSyncStatusK = 1;
                await AppStateProvider.UpdateSubscriber(subscriber);

                PostSubscribeConfirmData data = new PostSubscribeConfirmData()
                {
                    EmailListSubscriberK = AppState.Subscriber.EmailListSubscriberK,
                    BaseUrl = NavigationManager.BaseUri
                };

                var result = await ApiSubscriberService.SubscribeConfirm(data);

                // An empty premium URL leads to a dialog showing ConfirmPopupMessage; otherwise
                // the browser goes to that URL.
                if (result.SignupForm.PremiumUrl.IsNullOrEmpty())
                {
                    var options = new DialogParameters<SignupFormConfirmPopup>
                    {
                        { x => x.Message, result.ConfirmPopupMessage }
                    };

                    var maxWidth = MudBlazor.MaxWidth.Medium;

                    // The dialog is shown without awaiting its result; it closes by button or
                    // Escape and fills the width up to Medium.
                    DialogService.Show<SignupFormConfirmPopup>("", options,
                        new() { CloseButton = true, CloseOnEscapeKey = true, MaxWidth = maxWidth, FullWidth = true });
                }
                else
                {
                    NavigationManager.NavigateTo(result.SignupForm.PremiumUrl);
                }
            }
        }
    }

    /// <summary>
    /// Follows the same flow as ConfirmSubscription for a pending update, but the status is checked
    /// on the pending record from the service and AppState is not touched.
    /// </summary>
    private async Task ConfirmSubscriberUpdate(string encryptedSubscriberUpdateK)
    {
        GetSubscriberUpdateRequest request = new()
        {
            EncryptedSubscriberUpdateK = encryptedSubscriberUpdateK
        };

        EmailListSubscriberUpdatePendingModel? subscriberUpdatePending =
            await ApiSubscriberService.GetSubscriberUpdatePending(request);

        // Returns when the record is null or its CrmSyncStatusK is 1 or more; for example, status
        // 0 proceeds and status 1 stops.
        if (subscriberUpdatePending is not { CrmSyncStatusK: < 1 })
        {
            return;
        }

        PostSubscriberUpdateConfirmData data = new PostSubscriberUpdateConfirmData()
        {
            SubscriberUpdatePending = subscriberUpdatePending,
            BaseUrl = NavigationManager.BaseUri
        };

        var result = await ApiSubscriberService.SubscriberUpdateConfirm(data);

        if (result.SignupForm.PremiumUrl.IsNullOrEmpty())
        {
            var options = new DialogParameters<SignupFormConfirmPopup>
            {
                { x => x.Message, result.ConfirmPopupMessage }
            };

            var maxWidth = MudBlazor.MaxWidth.Medium;

            DialogService.Show<SignupFormConfirmPopup>("", options,
                new() { CloseButton = true, CloseOnEscapeKey = true, MaxWidth = maxWidth, FullWidth = true });
        }
        else
        {
            NavigationManager.NavigateTo(result.SignupForm.PremiumUrl);
        }
    }
}
