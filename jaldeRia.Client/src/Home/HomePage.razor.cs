/*
 * Home page component served at /, /home and /index. On each parameter set it reads confirmation
 * links from the query string. An "s" value selects confirming a subscriber, and a "u" value
 * selects confirming an update. The value found is kept as the encrypted key together with its
 * action.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Libs.Extensions;
using jaldeRia.Client.Components.Signup;
using Microsoft.AspNetCore.Components;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Client.Components.Home;

[Route("/home")]
[Route("/index")]
[Route("/")]
public partial class HomePage : IVG_ComponentBase
{
    public const string HeroScrollTargetFragment = "hero-scroll-target-fragment";
    public const string StatsBannerId = "stats-banner";

    /// <summary>
    /// The key stays empty and the action keeps its enum default until a matching query value is
    /// found.
    /// </summary>
    string _encryptedKey = string.Empty;
    SubscriberConfirm.ConfirmationActionEnum _confirmationAction;

    protected override void OnParametersSet()
    {
        Logger.LogEntryExit();

        base.OnParametersSet();

        if (NavigationManager.TryGetQueryString("s", out string? subscribeKey))
        {
            _confirmationAction = SubscriberConfirm.ConfirmationActionEnum.ConfirmSubscriber;
            _encryptedKey = subscribeKey;
        }

        // This check runs after the "s" check, so a URL that carries both ends with ConfirmUpdate
        // and the "u" key.
        if (NavigationManager.TryGetQueryString("u", out string? updateKey))
        {
            _confirmationAction = SubscriberConfirm.ConfirmationActionEnum.ConfirmUpdate;
            _encryptedKey = updateKey;
        }
    }
}
