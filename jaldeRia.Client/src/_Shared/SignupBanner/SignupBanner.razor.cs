/*
 * Renders a sign-up banner that fetches its own text content, picks a sign-up form record, and
 * collects first name, last name, voting address and email. The form record comes from a marketing
 * event when the URL carries an "event" query value, and otherwise from the banner's location and
 * the current culture. Non-empty text parameters override the fetched content through
 * GetStringToUse. On submit, all four fields are validated, with the email and address checked by
 * service calls. The subscriber is then fetched or created and sent down a new-subscribe,
 * pending-update or existing-subscriber call, whose response message replaces the form.
 * _signupFormData is the one model shared by the bound inputs, the validators and every request
 * payload, and OnParametersSetAsync must have filled it before a submit can post anything useful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IVG.Data.Db.VgCache;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Libs;
using IVG.Libs.Extensions;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.Subscriber.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.SignupBanner;

/// <summary>
/// Implements IDisposable so the app-state editing flag and the captured form are released when the
/// banner leaves the page.
/// </summary>
public class SignupBanner : IVG_ComponentBase, IDisposable
{
    /// <summary>
    /// Assigned inside the OkView fragment on each render, so it stays null until the content fetch
    /// succeeds; the validators then fall back to empty strings.
    /// </summary>
    private SignupBannerContent? _bannerContent = null!;
    /// <summary>
    /// The single model bound to all four inputs and posted on submit; each reload replaces it,
    /// which clears whatever was typed.
    /// </summary>
    SubscribeFormDataModel _signupFormData = new();
    /// <summary>
    /// Two-way bound to the MudForm IsValid parameter only; OnSubmitClick does not read it and runs
    /// its own validators instead.
    /// </summary>
    private bool _success = false;
    /// <summary>
    /// Starts as "-1", which can never equal a computed key because that key always has at least
    /// two hyphens, so the first parameter set always loads.
    /// </summary>
    private string _key = "-1";
    /// <summary>
    /// Filled by the component reference capture in RenderSignupForm and disposed in Dispose.
    /// </summary>
    private MudForm _signupMudForm;
    private SignupFormModel _signupForm;
    private SignupFormLocationModel _signupFormLocation;
    /// <summary>
    /// Set only on the event lookup path and left null on the location path; it is passed as
    /// MarketingEvent in both post payloads.
    /// </summary>
    private MarketingEventModel? _marketingEvent;
    /// <summary>
    /// Message returned by the subscriber service, rendered as markup in place of the form once the
    /// status leaves Init.
    /// </summary>
    private string _response = string.Empty;
    /// <summary>
    /// Used both as the wrapper div id and as the argument to the scrollToTarget script call, so
    /// the two stay in step.
    /// </summary>
    private string _containerId = "signup_banner_container";
    /// <summary>
    /// Copied from the "event" query value when present; a later URL without that value leaves the
    /// previous one in place.
    /// </summary>
    private string _marketingEventK { get; set; }
    /// <summary>
    /// Init shows the form, and any other status shows _response; nothing in this class sets it
    /// back to Init.
    /// </summary>
    private SignupFormStatus _signupFormStatus = SignupFormStatus.Init;

    /// <summary>
    /// Cascaded from an ancestor; every call on it is null-conditional, so without the cascade the
    /// editing flag is simply not changed.
    /// </summary>
    [CascadingParameter]
    private AppStateProvider _appStateProvider { get; set; } = default!;

    /// <summary>
    /// When true, fields use the Filled variant and the container drops its primary background and
    /// white text classes.
    /// </summary>
    [Parameter]
    public bool Light { get; set; } = false;

    [Parameter]
    public bool NoPadding { get; set; } = false;

    /// <summary>
    /// Awaited after a submit that passed validation, once the re-render has been requested and
    /// before the scroll.
    /// </summary>
    [Parameter]
    public Func<Task>? OnSubmitSuccess { get; set; }

    [Parameter]
    public bool AutoFocus { get; set; } = false;

    /// <summary>
    /// Selects the location record used for the form lookup, widens the fields when it is Popup,
    /// and is part of the reload key.
    /// </summary>
    [Parameter]
    public required SignupFormLocation BannerLocation { get; set; }

    /// <summary>
    /// Copied into the form data on load and again into both subscribe payloads.
    /// </summary>
    [Parameter]
    public required string Reference { get; set; }

    /// <summary>
    /// The title block is rendered only when this is non-empty, and its text is inserted as markup.
    /// </summary>
    [Parameter]
    public string Title { get; set; } = string.Empty;

    /// <summary>
    /// This and the label and error texts below override the fetched content whenever they are
    /// non-empty, through GetStringToUse.
    /// </summary>
    [Parameter]
    public string Blurb { get; set; } = string.Empty;

    [Parameter]
    public string FirstName { get; set; } = string.Empty;

    [Parameter]
    public string LastName { get; set; } = string.Empty;

    [Parameter]
    public string VotingAddress { get; set; } = string.Empty;

    [Parameter]
    public string EmailAddress { get; set; } = string.Empty;

    [Parameter]
    public string ButtonText { get; set; } = string.Empty;

    [Parameter]
    public string MissingFirstName { get; set; } = string.Empty;

    [Parameter]
    public string MissingLastName { get; set; } = string.Empty;

    [Parameter]
    public string MissingVotingAddress { get; set; } = string.Empty;

    [Parameter]
    public string MissingEmailAddress { get; set; } = string.Empty;

    /// <summary>
    /// Overrides the content's invalid-format email message; it is used only when EmailUtil rejects
    /// the address.
    /// </summary>
    [Parameter]
    public string InvalidEmailAddress { get; set; } = string.Empty;

    /// <summary>
    /// When false, the submit does not call the scroll script.
    /// </summary>
    [Parameter]
    public bool ScrollToContainer { get; set; } = true;

    #region Load Data
    /// <summary>
    /// Builds a key from location, culture and full URI, rebuilds the form data, then fetches the
    /// form record and copies its key into the data.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, nameof(OnParametersSetAsync));

        await base.OnParametersSetAsync();

        // This skips the reload when the form for this location, culture and address is already
        // loaded or loading, so a parent re-render does not wipe what the visitor has typed.
        var key = $"{BannerLocation}-{AppState.MrCulture}-{NavigationManager.Uri}";
        if (_key == key)
        {
            return;
        }
        _key = key;

        // Only a present "event" query value changes _marketingEventK; its absence keeps the
        // earlier value.
        if (NavigationManager.TryGetQueryString<string>("event", out var marketingEventK))
        {
            _marketingEventK = marketingEventK;
        }

        // The form data is rebuilt before the new form is fetched, so SignUpFormK is set again once
        // the form has loaded.
        _signupFormData = new()
        {
            SignUpFormK = _signupForm?.SignupFormK ?? "Default",
            SignupLocation = BannerLocation,
            MarketingEventK = _marketingEventK ?? "",
            Reference = Reference ?? "",
            EmailAddress = string.Empty,
            FirstName = string.Empty,
            LastName = string.Empty,
            VotingAddress = string.Empty
        };

        // May return null when the service finds no form; the key set on the line after then keeps
        // its earlier value.
        _signupForm = await GetSignUpForm();
        _signupFormData.SignUpFormK = _signupForm?.SignupFormK ?? _signupFormData.SignUpFormK;
    }

    #endregion Load Data

    #region Form
    /// <summary>
    /// Chooses the lookup by event when an event key is held, and by location otherwise.
    /// </summary>
    private async Task<SignupFormModel?> GetSignUpForm()
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, nameof(GetSignUpForm));
        SignupFormModel? rtn;

        if (_marketingEventK.IsNullOrEmpty())
        {
            rtn = await LookupSignupFormByLocation(BannerLocation);
        }
        else
        {
            rtn = await LookupSignupFormByEvent(_marketingEventK!);
        }

        return rtn;
    }

    /// <summary>
    /// Loads the marketing event and then the form it names, falling back to "Default" when the
    /// event or its form key is missing.
    /// </summary>
    private async Task<SignupFormModel?> LookupSignupFormByEvent(string marketingEventK)
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, nameof(LookupSignupFormByEvent));

        _marketingEvent = await ApiSignupFormService.GetMarketingEvent(marketingEventK);
        // The null-conditional check also covers a null event, so _marketingEvent.SignupFormK is
        // read only when it is non-empty.
        var signupFormK = string.IsNullOrEmpty(_marketingEvent?.SignupFormK) ? "Default" : _marketingEvent.SignupFormK;
        return await ApiSignupFormService.GetSignupForm(signupFormK);
    }

    /// <summary>
    /// Loads the location record and takes its Spanish or English form key according to the
    /// culture, each with its own fallback key.
    /// </summary>
    private async Task<SignupFormModel?> LookupSignupFormByLocation(SignupFormLocation location)
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, nameof(LookupSignupFormByLocation), location);
        _signupFormLocation = await ApiSignupFormService.GetSignupFormLocation((int)location);
        var signupFormK = "Default";
        // Both sides are lowercased, so any casing of es-US selects the Spanish key and every
        // other culture uses the English one.
        if (this.AppState.MrCulture.ToLower() == "es-US".ToLower())
        {
            // A missing location record or an empty Spanish key falls back to the Spanish default
            // form key.
            signupFormK = string.IsNullOrEmpty(_signupFormLocation?.EsSignupFormK) ? "Por defecto" : _signupFormLocation.EsSignupFormK;
        }
        else
        {
            signupFormK = string.IsNullOrEmpty(_signupFormLocation?.EnSignupFormK) ? "Default" : _signupFormLocation.EnSignupFormK;
        }
        return await ApiSignupFormService.GetSignupForm(signupFormK);
    }

    /// <summary>
    /// Prefers the parameter text over the content text: ("Email", "") gives "Email", while
    /// ("Email", "Your email") gives "Your email".
    /// </summary>
    private string GetStringToUse(string contentString, string classString)
    {
        if (!classString.IsNullOrEmpty())
        {
            return classString;
        }
        return contentString;
    }

    #region Validation
    /// <summary>
    /// Runs as the email field's Validation on every change and again on submit; returns null when
    /// the address passes, otherwise a message. The checks run on _signupFormData.EmailAddress in
    /// this order: empty, format, then the remote check.
    /// </summary>
    private async Task<string?> ValidateEmailAddress(string email)
    {
        if (_signupFormData.EmailAddress.IsNullOrEmpty())
        {
            return GetStringToUse(_bannerContent?.MissingEmailAddressText ?? "", MissingEmailAddress);
        }
        if (!EmailUtil.IsValidEmail(_signupFormData.EmailAddress))
        {
            return GetStringToUse(_bannerContent?.InvalidEmailAddressText ?? "", InvalidEmailAddress);
        }
        // A remote call on every run, so each validated keystroke in the email field reaches the
        // service.
        var emailK = await ApiSignupFormService.CheckOneAsync(_signupFormData.EmailAddress);
        if (!emailK.IsValid())
        {
            // With a suggestion, the content template's {Email} and {Sugg} placeholders are
            // replaced with the checked address and the suggested one.
            if (!string.IsNullOrEmpty(emailK.Sugg))
            {
                return (_bannerContent?.NotFoundWithSuggestionEmailAddressText ?? "")
                    .Replace("{Email}", emailK.Email)
                    .Replace("{Sugg}", emailK.Sugg);
            }

            return _bannerContent?.NotFoundEmailAddressText ?? "";
        }

        return null;
    }

    /// <summary>
    /// Checks for empty input, copies the text into the form data, and asks the service for a
    /// normalized address; an empty or absent result yields the invalid-address message.
    /// </summary>
    private async Task<string?> ValidateVotingAddress(string votingAddress)
    {
        if (votingAddress.IsNullOrEmpty())
        {
            return GetStringToUse(_bannerContent?.MissingVotingAddressText ?? "", MissingVotingAddress);
        }

        string? rtn = null;
        if (votingAddress != _signupFormData.VotingAddress)
        {
            _signupFormData.VotingAddress = votingAddress;
        }

        var addressK = await ApiSignupFormService.GetNormalizedAddress(votingAddress);
        if (addressK == null || addressK.NormalizedAddress.IsNullOrEmpty())
        {
            rtn = _bannerContent?.InvalidVotingAddressText ?? "";
        }
        // Stored even when null, so a failed lookup replaces any normalized address kept from an
        // earlier check.
        _signupFormData.NormalizedAddress = addressK;
        if (rtn != null)
        {
            // Replaces the content's HTML line breaks with spaces so the message reads as one line
            // of plain text.
            rtn = rtn.Replace("<br/>", " ");
        }
        return rtn;
    }

    /// <summary>
    /// Only checks for an empty value; the content message or its override is returned when the
    /// field is blank.
    /// </summary>
    private string? ValidateFirstname(string firstname)
    {
        if (firstname.IsNullOrEmpty())
        {
            return GetStringToUse(_bannerContent?.MissingFirstNameText ?? "", MissingFirstName);
        }

        return null;
    }

    /// <summary>
    /// Same rule as the first-name check, using the last-name texts.
    /// </summary>
    private string? ValidateLastname(string lastname)
    {
        if (lastname.IsNullOrEmpty())
        {
            return GetStringToUse(_bannerContent?.MissingLastNameText ?? "", MissingLastName);
        }

        return null;
    }
    #endregion Validation

    /// <summary>
    /// Runs all four validators every time, with no short-circuit, so the address is normalized
    /// even when the email has already failed.
    /// </summary>
    private async Task OnSubmitClick(MouseEventArgs args)
    {
        var validEmail = await ValidateEmailAddress(_signupFormData.EmailAddress);
        var normalizedAddress = await ValidateVotingAddress(_signupFormData.VotingAddress);
        var validFirstName = ValidateFirstname(_signupFormData.FirstName);
        var validLastName = ValidateLastname(_signupFormData.LastName);

        // A validator result counts as passing when it is null or empty.
        var isValid = validEmail.IsNullOrEmpty() && normalizedAddress.IsNullOrEmpty() && validFirstName.IsNullOrEmpty() && validLastName.IsNullOrEmpty();
        if (isValid)
        {
            var getSubscriber = new GetSubscriberRequest()
            {
                EmailAddress = _signupFormData.EmailAddress
            };
            // The returned key decides the path: 0 goes to a new subscribe, and any other key goes
            // to an update or existing-subscriber call.
            var subscriber = await ApiSubscriberService.GetOrCreateSubscriber(getSubscriber);

            if (subscriber.EmailListSubscriberK == 0)
            {

                _signupFormStatus = SignupFormStatus.Signup;
                var data = new PostSubscribeData()
                {
                    BaseUrl = NavigationManager.BaseUri,
                    SignupForm = _signupForm!,
                    MarketingEvent = _marketingEvent,
                    PartnerK = AppState.Voter.mrPartnerK,
                    VisitK = AppState.Voter.mrVisitK ?? 0,
                    SubscribeFormData = _signupFormData,
                    Reference = Reference
                };

                // The subscriber returned by the subscribe call replaces the looked-up one, so app
                // state receives that record.
                var resultX = await ApiSubscriberService.Subscribe(data);
                _response = resultX.ResponseMessage;
                subscriber = resultX.Subscriber;
            }
            else
            {
                // This payload carries the existing subscriber key and is shared by both calls
                // below.
                var data = new PostSubscriberUpdateData()
                {
                    BaseUrl = NavigationManager.BaseUri,
                    SignupForm = _signupForm!,
                    MarketingEvent = _marketingEvent,
                    PartnerK = AppState.Voter.mrPartnerK,
                    VisitK = AppState.Voter.mrVisitK ?? 0,
                    SubscribeFormData = _signupFormData,
                    Reference = Reference,
                    EmailListSubscriberK = subscriber.EmailListSubscriberK,
                };

                // True sends a pending update with status Update, and false sends the
                // existing-subscriber call with status Ignore; both set _response.
                var result = await ApiSubscriberService.IsUpdateInformation(subscriber.EmailListSubscriberK, _signupFormData);
                if (result)
                {
                    _signupFormStatus = SignupFormStatus.Update;
                    var updateResultX = await ApiSubscriberService.SubscriberPendingUpdate(data);
                    _response = updateResultX.ResponseMessage;
                }
                else
                {
                    _signupFormStatus = SignupFormStatus.Ignore;
                    var signupResultX = await ApiSubscriberService.SubscriberOld(data);
                    _response = signupResultX.ResponseMessage;
                }
            }

            // Runs on all three paths after a valid submit, with whichever subscriber object the
            // path left.
            await AppStateProvider.UpdateSubscriber(subscriber);
        }

        // This re-render and the scroll also run when validation failed, so the visitor is brought
        // back to the banner to see the errors; OnSubmitSuccess runs only after a sign-up.
        await InvokeAsync(StateHasChanged);

        if (isValid && OnSubmitSuccess != null)
        {
            await OnSubmitSuccess.Invoke();
        }

        if (ScrollToContainer)
        {
            // Calls a page-level script function by name with the container id; the returned
            // string is not used.
            await JsRuntime.InvokeAsync<string>("scrollToTarget", new object[] { _containerId });
        }
    }

    /// <summary>
    /// Serves as the autocomplete SearchFunc: empty input returns an empty list without a request,
    /// and a successful response is de-duplicated. A 404 gives no suggestions and no log entry,
    /// while any other failure is logged and also yields an empty list.
    /// </summary>
    private async Task<IEnumerable<string>> OnAddressLookup(string value)
    {
        Logger.LogEntryExit(this, LogLevel.Trace, nameof(OnAddressLookup), value);

        var url = ApiRoute.GetAddress(value);

        IEnumerable<string> rtn = new List<string>();

        if (!value.IsNullOrEmpty())
        {
            var results = await IVG_ApiService.GetAsync<IEnumerable<string>>(url);
            if (results.HttpResponse?.IsSuccessStatusCode ?? false)
            {
                // A null body on a success status becomes an empty list before Distinct.
                rtn = (results.Data ?? new List<string>()).Distinct();
            }
            else if (results.HttpResponse?.StatusCode != System.Net.HttpStatusCode.NotFound)
            {
                Logger.LogError($"API call to get suggested addresses failed [{results.HttpResponse?.StatusCode}] for [{value}], [{results.ToJson()}]");
            }
        }

        return rtn;
    }

    #endregion Form

    #region Rendering
    /// <summary>
    /// Only the Popup location uses the wider field layout.
    /// </summary>
    private bool IsFullWidthLocation => BannerLocation == SignupFormLocation.Popup;

    /// <summary>
    /// Filled fields on a light background, outlined fields on the dark primary background.
    /// </summary>
    private Variant FieldVariant => Light ? Variant.Filled : Variant.Outlined;

    /// <summary>
    /// FetchContent loads the "SignupBannerContent" record and calls OkView with it; the whole
    /// banner is drawn inside that fragment.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FetchContent<SignupBannerContent>>(0);
        builder.AddComponentParameter(1, "ComponentK", "SignupBannerContent");
        builder.AddAttribute(2, "OkView", (RenderFragment<SignupBannerContent>)(content => bannerBuilder =>
        {
            // Assigned during rendering so the validators, which run outside the render, use the
            // most recently fetched content.
            _bannerContent = content;
            bannerBuilder.OpenElement(3, "div");
            bannerBuilder.AddAttribute(4, "id", _containerId);
            bannerBuilder.OpenComponent<MudStack>(5);
            bannerBuilder.AddComponentParameter(6, "AlignItems", (AlignItems?)AlignItems.Center);
            bannerBuilder.AddComponentParameter(7, "Justify", (Justify?)Justify.Center);
            // NoPadding passes an empty string, so only the colour classes remain, or none at all
            // when Light is also set.
            bannerBuilder.AddComponentParameter(8, "Class", GetContainerClasses(NoPadding ? "" : "py-8 px-4 px-lg-8"));
            bannerBuilder.AddComponentParameter(9, "Spacing", 7);
            bannerBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(stackBuilder => RenderBannerBody(stackBuilder, content)));
            bannerBuilder.CloseComponent();
            bannerBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Draws the optional title, the blurb, and then either the form or the response message
    /// according to _signupFormStatus.
    /// </summary>
    private void RenderBannerBody(RenderTreeBuilder builder, SignupBannerContent content)
    {
        if (!Title.IsNullOrEmpty())
        {
            builder.OpenComponent<MudContainer>(11);
            builder.AddComponentParameter(12, "MaxWidth", MaxWidth.Medium);
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.OpenComponent<MudText>(14);
                titleBuilder.AddComponentParameter(15, "Align", Align.Center);
                titleBuilder.AddComponentParameter(16, "Typo", Typo.h4);
                titleBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(textBuilder =>
                    textBuilder.AddContent(18, Title.AsMarkupString())));
                titleBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<MudContainer>(19);
        builder.AddComponentParameter(20, "MaxWidth", MaxWidth.Medium);
        builder.AddAttribute(21, "ChildContent", (RenderFragment)(blurbBuilder =>
        {
            blurbBuilder.OpenComponent<IVG_Text>(22);
            blurbBuilder.AddComponentParameter(23, "Align", Align.Center);
            blurbBuilder.AddComponentParameter(24, "Typo", Typo.h5);
            blurbBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(textBuilder =>
                textBuilder.AddContent(26, GetStringToUse(content.Blurb, Blurb).AsMarkupString())));
            blurbBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // After any submit that reached the service, this branch switches to the response panel
        // and the form is no longer rendered.
        if (_signupFormStatus == SignupFormStatus.Init)
        {
            builder.OpenComponent<MudContainer>(27);
            builder.AddComponentParameter(28, "MaxWidth", MaxWidth.ExtraLarge);
            builder.AddAttribute(29, "ChildContent", (RenderFragment)(formBuilder => RenderSignupForm(formBuilder, content)));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<MudContainer>(126);
            builder.AddComponentParameter(127, "MaxWidth", MaxWidth.Medium);
            builder.AddComponentParameter(128, "Class", "reset-default bg-color-white py-5 px-8 mud-elevation-1 d-flex align-center justify-center");
            builder.AddAttribute(129, "ChildContent", (RenderFragment)(responseBuilder =>
            {
                responseBuilder.OpenComponent<MudText>(130);
                responseBuilder.AddComponentParameter(131, "Align", Align.Center);
                responseBuilder.AddComponentParameter(132, "Color", Color.Primary);
                responseBuilder.AddAttribute(133, "ChildContent", (RenderFragment)(textBuilder =>
                    textBuilder.AddContent(134, _response.AsMarkupString())));
                responseBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Wraps the field grid and the button in a MudForm bound to _signupFormData; the sequence
    /// numbers are fixed literals so the renderer can match frames between renders.
    /// </summary>
    private void RenderSignupForm(RenderTreeBuilder builder, SignupBannerContent content)
    {
        builder.OpenComponent<MudForm>(30);
        builder.AddComponentParameter(31, "Model", _signupFormData);
        builder.AddComponentParameter(32, "Class", "full-width mt-2");
        builder.AddComponentParameter(33, "IsValid", _success);
        builder.AddComponentParameter(34, "IsValidChanged", EventCallback.Factory.Create<bool>(this, value => _success = value));
        // The error list is not bound: the form reports it after every field change, and the
        // re-render that followed reset the address field to the text its debounce had last passed
        // on, so letters typed in between were lost.
        builder.AddAttribute(37, "ChildContent", (RenderFragment)(formBuilder =>
        {
            formBuilder.OpenComponent<MudGrid>(38);
            formBuilder.AddComponentParameter(39, "Spacing", 4);
            formBuilder.AddComponentParameter(40, "Justify", Justify.Center);
            formBuilder.AddAttribute(41, "ChildContent", (RenderFragment)(gridBuilder => RenderFormFields(gridBuilder, content)));
            formBuilder.CloseComponent();

            formBuilder.AddMarkupContent(114, "<br>");

            formBuilder.OpenComponent<MudContainer>(115);
            formBuilder.AddComponentParameter(116, "MaxWidth", MaxWidth.ExtraSmall);
            formBuilder.AddAttribute(117, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.OpenComponent<MudButton>(118);
                buttonBuilder.AddComponentParameter(119, "Variant", Variant.Filled);
                buttonBuilder.AddComponentParameter(120, "Color", Color.Warning);
                buttonBuilder.AddComponentParameter(121, "FullWidth", true);
                // The button runs OnSubmitClick directly, so its own validator calls decide the
                // outcome rather than MudForm's validity.
                buttonBuilder.AddComponentParameter(122, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmitClick));
                buttonBuilder.AddAttribute(123, "ChildContent", (RenderFragment)(textBuilder =>
                    textBuilder.AddContent(124, GetStringToUse(content.SubmitButtonText, ButtonText))));
                buttonBuilder.CloseComponent();
            }));
            formBuilder.CloseComponent();
        }));
        // Captures the rendered MudForm instance so Dispose can release it.
        builder.AddComponentReferenceCapture(125, value => _signupMudForm = (MudForm)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out the four inputs in a grid: at lg each field takes 3 columns outside Popup, so all
    /// four share one 12-column row, while Popup gives the names 6 columns each and the address and
    /// email a full row each.
    /// </summary>
    private void RenderFormFields(RenderTreeBuilder builder, SignupBannerContent content)
    {
        builder.OpenComponent<MudItem>(42);
        builder.AddComponentParameter(43, "xs", 12);
        builder.AddComponentParameter(44, "sm", IsFullWidthLocation ? 12 : 10);
        builder.AddComponentParameter(45, "md", 6);
        builder.AddComponentParameter(46, "lg", IsFullWidthLocation ? 6 : 3);
        builder.AddAttribute(47, "ChildContent", (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<MudTextField<string>>(48);
            itemBuilder.AddComponentParameter(49, "Variant", FieldVariant);
            itemBuilder.AddComponentParameter(50, "Placeholder", GetStringToUse(content.FirstNameLabel, FirstName));
            itemBuilder.AddComponentParameter(51, "Required", true);
            itemBuilder.AddComponentParameter(52, "RequiredError", GetStringToUse(content.MissingFirstNameText, MissingFirstName));
            itemBuilder.AddComponentParameter(53, "AutoFocus", AutoFocus);
            // Focus on any field marks the signup form as being edited in app state.
            itemBuilder.AddComponentParameter(54, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => FormIsTouched(true)));
            itemBuilder.AddComponentParameter(55, "Value", _signupFormData.FirstName);
            itemBuilder.AddComponentParameter(56, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _signupFormData.FirstName = value));
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(58);
        builder.AddComponentParameter(59, "xs", 12);
        builder.AddComponentParameter(60, "sm", IsFullWidthLocation ? 12 : 10);
        builder.AddComponentParameter(61, "md", 6);
        builder.AddComponentParameter(62, "lg", IsFullWidthLocation ? 6 : 3);
        builder.AddAttribute(63, "ChildContent", (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<MudTextField<string>>(64);
            itemBuilder.AddComponentParameter(65, "Variant", FieldVariant);
            itemBuilder.AddComponentParameter(66, "Placeholder", GetStringToUse(content.LastNameLabel, LastName));
            itemBuilder.AddComponentParameter(67, "Required", true);
            itemBuilder.AddComponentParameter(68, "RequiredError", GetStringToUse(content.MissingLastNameText, MissingLastName));
            itemBuilder.AddComponentParameter(69, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => FormIsTouched(true)));
            itemBuilder.AddComponentParameter(70, "Value", _signupFormData.LastName);
            itemBuilder.AddComponentParameter(71, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _signupFormData.LastName = value));
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(73);
        builder.AddComponentParameter(74, "xs", 12);
        builder.AddComponentParameter(75, "sm", IsFullWidthLocation ? 12 : 10);
        builder.AddComponentParameter(76, "md", IsFullWidthLocation ? 12 : 6);
        builder.AddComponentParameter(77, "lg", IsFullWidthLocation ? 12 : 3);
        builder.AddAttribute(78, "ChildContent", (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<MudAutocomplete<string>>(79);
            // CoerceValue keeps typed text as the value even when no suggestion is picked, and
            // CoerceText false leaves the typed text alone when the value changes.
            itemBuilder.AddComponentParameter(80, "CoerceValue", true);
            itemBuilder.AddComponentParameter(81, "CoerceText", false);
            itemBuilder.AddComponentParameter(82, "ResetValueOnEmptyText", true);
            itemBuilder.AddComponentParameter(83, "Placeholder", GetStringToUse(content.VotingAddressLabel, VotingAddress));
            // The cancellation token is dropped, so a lookup already started runs to completion.
            itemBuilder.AddComponentParameter(84, "SearchFunc", new Func<string, CancellationToken, Task<IEnumerable<string>>>((value, _) => OnAddressLookup(value)));
            itemBuilder.AddComponentParameter(85, "Variant", FieldVariant);
            // Lookups start at five characters and wait 250 ms after the last keystroke.
            itemBuilder.AddComponentParameter(86, "MinCharacters", 5);
            itemBuilder.AddComponentParameter(87, "DebounceInterval", 250);
            itemBuilder.AddComponentParameter(88, "ShowProgressIndicator", true);
            itemBuilder.AddComponentParameter(89, "SelectValueOnTab", true);
            itemBuilder.AddComponentParameter(90, "Adornment", Adornment.None);
            itemBuilder.AddComponentParameter(91, "Class", "rounded-sm text-center");
            itemBuilder.AddComponentParameter(92, "Required", true);
            itemBuilder.AddComponentParameter(93, "RequiredError", GetStringToUse(content.MissingVotingAddressText, MissingVotingAddress));
            itemBuilder.AddComponentParameter(94, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => FormIsTouched(true)));
            // Only the address field reports blur; it passes false to FormIsTouched.
            itemBuilder.AddComponentParameter(95, "OnBlur", EventCallback.Factory.Create<FocusEventArgs>(this, () => FormIsTouched(false)));
            itemBuilder.AddComponentParameter(96, "Value", _signupFormData.VotingAddress);
            itemBuilder.AddComponentParameter(97, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _signupFormData.VotingAddress = value));
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(99);
        builder.AddComponentParameter(100, "xs", 12);
        builder.AddComponentParameter(101, "sm", IsFullWidthLocation ? 12 : 10);
        builder.AddComponentParameter(102, "md", IsFullWidthLocation ? 12 : 6);
        builder.AddComponentParameter(103, "lg", IsFullWidthLocation ? 12 : 3);
        builder.AddAttribute(104, "ChildContent", (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<MudTextField<string>>(105);
            itemBuilder.AddComponentParameter(106, "Variant", FieldVariant);
            itemBuilder.AddComponentParameter(107, "Placeholder", GetStringToUse(content.EmailAddressLabel, EmailAddress));
            itemBuilder.AddComponentParameter(108, "Required", true);
            itemBuilder.AddComponentParameter(109, "RequiredError", GetStringToUse(content.MissingEmailAddressText, MissingEmailAddress));
            // Attaches the async email validator, which includes the remote check, to this field.
            itemBuilder.AddComponentParameter(110, "Validation", new Func<string, Task<string?>>(ValidateEmailAddress));
            itemBuilder.AddComponentParameter(111, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => FormIsTouched(true)));
            itemBuilder.AddComponentParameter(112, "Value", _signupFormData.EmailAddress);
            itemBuilder.AddComponentParameter(113, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _signupFormData.EmailAddress = value));
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
    #endregion Rendering

    #region HelperMethods
    /// <summary>
    /// With Light false and "py-8", this gives "bg-color-primary-700 color-white py-8"; with Light
    /// true it gives just "py-8".
    /// </summary>
    private string GetContainerClasses(string? additionalClasses) =>
                    Light
                        ? $"{additionalClasses}"
                        : $"bg-color-primary-700 color-white {additionalClasses}";

    /// <summary>
    /// Forwards the focus state to the cascaded provider so other components can tell that the
    /// signup form is being edited.
    /// </summary>
    private void FormIsTouched(bool newValue)
    {
        // no need to notify if it is already true
        if (this.AppState.IsEditingSignupForm)
        {
            return;
        }
        _appStateProvider?.SetIsEditingSignupForm(newValue);
    }

    /// <summary>
    /// Clears the editing flag so it does not outlive the banner, then disposes the captured form
    /// if one was rendered.
    /// </summary>
    public void Dispose()
    {
        _appStateProvider?.SetIsEditingSignupForm(false);
        _signupMudForm?.Dispose();
    }
    #endregion HelperMethods
}
