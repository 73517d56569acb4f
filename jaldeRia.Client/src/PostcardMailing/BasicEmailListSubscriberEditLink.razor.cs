/*
 * Renders a postcard sign-up dialog that collects first name, last name, email and voting state.
 * On submit it validates those values itself, then registers or updates the subscriber along with
 * a postcard mailing record. Every input writes into the shared _signupFormData through its
 * ValueChanged callback, and OnSubmitClick reads that same model. If a PostCardMailingAddress is
 * supplied, its fields override the address values before the data is sent. The submit path first
 * gets or creates the subscriber, then calls either Subscribe or SubscriberOld depending on
 * whether the subscriber has a key, then updates app state and closes the dialog.
 */
using System.Web;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;
using IVG.Libs;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.Subscriber.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.PostcardMailing;

public class PostcardMailingPopup : IVG_ComponentBase
{
    /// <summary>
    /// Field errors reported by MudForm come back through ErrorsChanged, so the form and this
    /// component hold the same array.
    /// </summary>
    private string[] _errors = [];

    [CascadingParameter]
    public required MudDialogInstance MudDialog { get; set; }

    [Parameter]
    public required PostcardMailingPageContents PageContents { get; set; }

    [Parameter]
    public required PostCardCreativeModel PostCardCreative { get; set; }

    [Parameter]
    public PostCardMailingAddressModel? PostCardMailingAddress { get; set; }

    [Parameter]
    public bool Light { get; set; }

    [Parameter]
    public bool AutoFocus { get; set; } = true;

    /// <summary>
    /// Single model for the whole dialog, bound to every input and later sent to the subscriber
    /// service. Nothing here resets it after a submit.
    /// </summary>
    private SubscribeFormDataModel _signupFormData = new();

    /// <summary>
    /// Mirrors MudForm's IsValid through the IsValidChanged callback.
    /// </summary>
    private bool _success;
    /// <summary>
    /// Set by the reference capture during rendering, so it stays null until the form has rendered
    /// once.
    /// </summary>
    private MudForm _signupMudForm = null!;

    private SignupFormModel? _signupForm;
    private SignupFormLocationModel? _signupFormLocation;

    /// <summary>
    /// Applies to both the text fields and the state select: Filled when Light is set, otherwise
    /// Outlined.
    /// </summary>
    private Variant FieldVariant => Light ? Variant.Filled : Variant.Outlined;

    /// <summary>
    /// The markup is built by hand. Each nested RenderFragment has its own sequence space starting
    /// at 0, and within one builder the numbers must stay constant and increasing so Blazor can
    /// diff renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddComponentParameter(1, "Class", "rounded-xl");
        builder.AddAttribute(2, "DialogContent", (RenderFragment)(dialog =>
        {
            // PostCardCreative is required, but the null-conditional still guards it. Without a
            // landing page the dialog body is empty: no heading, form or button.
            var landingPage = PostCardCreative?.PostCardLandingPage;
            if (landingPage is null)
            {
                return;
            }

            dialog.OpenComponent<MudContainer>(0);
            dialog.AddComponentParameter(1, "Class", "pb-10 pt-4");
            dialog.AddComponentParameter(2, "Style", "max-width: 700px;");
            dialog.AddAttribute(3, "ChildContent", (RenderFragment)(heading =>
            {
                heading.OpenComponent<PageHeadingBanner>(0);
                heading.AddComponentParameter(1, "Title", landingPage.PopupHeading);
                heading.AddComponentParameter(2, "Description", landingPage.PopupBlurb);
                heading.CloseComponent();
            }));
            dialog.CloseComponent();

            // The form is opened on the same dialog builder after the heading container, so its
            // sequence numbers continue from 4 instead of restarting.
            dialog.OpenComponent<MudForm>(4);
            dialog.AddComponentParameter(5, "Model", _signupFormData);
            dialog.AddComponentParameter(6, "Class", "full-width mt-2");
            // IsValid and IsValidChanged together form a two-way binding. The same applies to
            // Errors and ErrorsChanged.
            dialog.AddComponentParameter(7, "IsValid", _success);
            dialog.AddComponentParameter(8, "IsValidChanged", EventCallback.Factory.Create<bool>(this, value => _success = value));
            dialog.AddComponentParameter(9, "Errors", _errors);
            dialog.AddComponentParameter(10, "ErrorsChanged", EventCallback.Factory.Create<string[]>(this, value => _errors = value));
            dialog.AddAttribute(11, "ChildContent", (RenderFragment)(form =>
            {
                form.OpenComponent<MudGrid>(0);
                form.AddComponentParameter(1, "Spacing", 4);
                form.AddComponentParameter(2, "Justify", Justify.Center);
                form.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
                {
                    // The arguments are the sequence, then the xs/sm/md/lg column spans out of 12.
                    // For example, first name takes 12 columns on xs, 10 on sm and 6 on md and lg,
                    // so first and last name share a row on wider screens. Only this field
                    // receives AutoFocus.
                    AddGridItem(grid, 0, 12, 10, 6, 6,
                        TextField(PageContents.FirstNameLabel, PageContents.MissingFirstNameText,
                            _signupFormData.FirstName, value => _signupFormData.FirstName = value, AutoFocus));
                    AddGridItem(grid, 1, 12, 10, 6, 6,
                        TextField(PageContents.LastNameLabel, PageContents.MissingLastNameText,
                            _signupFormData.LastName, value => _signupFormData.LastName = value));
                    // Only the email field gets an async validator. First and last name rely on
                    // MudBlazor's Required check alone.
                    AddGridItem(grid, 2, 12, 10, 10, 10,
                        TextField(PageContents.EmailAddressLabel, PageContents.MissingEmailAddressText,
                            _signupFormData.EmailAddress, value => _signupFormData.EmailAddress = value,
                            validation: ValidateEmailAddress));
                    // The state select spans 6 of 12 columns on xs and sm, and 2 on md and lg.
                    AddGridItem(grid, 3, 6, 6, 2, 2, StateSelect());
                }));
                form.CloseComponent();

                form.AddMarkupContent(4, "<br>");

                form.OpenComponent<MudContainer>(5);
                form.AddComponentParameter(6, "MaxWidth", MaxWidth.ExtraExtraLarge);
                form.AddAttribute(7, "ChildContent", (RenderFragment)(container =>
                {
                    container.OpenComponent<MudButton>(0);
                    container.AddComponentParameter(1, "Variant", Variant.Filled);
                    container.AddComponentParameter(2, "Color", Color.Warning);
                    container.AddComponentParameter(3, "FullWidth", true);
                    // Submission is driven by this click handler, not by a submit handler on the
                    // form.
                    container.AddComponentParameter(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmitClick));
                    container.AddAttribute(5, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(0, landingPage.PopupButtonText);
                    }));
                    container.CloseComponent();
                }));
                form.CloseComponent();
            }));
            // The reference capture comes after the form's attributes and before CloseComponent,
            // which is where Blazor requires captures to appear.
            dialog.AddComponentReferenceCapture(12, value => _signupMudForm = (MudForm)value);
            dialog.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The region gives each call its own sequence space. This lets the four calls on the shared
    /// grid builder all use 0 to 5 inside without colliding, while the caller's sequence argument
    /// orders the regions.
    /// </summary>
    private static void AddGridItem(RenderTreeBuilder builder, int sequence, int xs, int sm, int md, int lg, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "xs", xs);
        builder.AddComponentParameter(2, "sm", sm);
        builder.AddComponentParameter(3, "md", md);
        builder.AddComponentParameter(4, "lg", lg);
        builder.AddAttribute(5, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The value is captured when BuildRenderTree runs, so each re-render passes the model's
    /// current value. Skipping sequence 6 when there is no validator is allowed, because sequence
    /// numbers only need to increase.
    /// </summary>
    private RenderFragment TextField(string placeholder, string requiredError, string? value, Action<string> setValue,
        bool autoFocus = false, Func<string, Task<string?>>? validation = null) => builder =>
    {
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddComponentParameter(1, "Variant", FieldVariant);
        builder.AddComponentParameter(2, "Placeholder", placeholder);
        builder.AddComponentParameter(3, "Required", true);
        builder.AddComponentParameter(4, "RequiredError", requiredError);
        builder.AddComponentParameter(5, "AutoFocus", autoFocus);
        if (validation is not null)
        {
            builder.AddComponentParameter(6, "Validation", validation);
        }
        builder.AddComponentParameter(7, "Value", value);
        builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.CloseComponent();
    };

    /// <summary>
    /// Offers each name of the UsState enum as an option, in order of the underlying values. The
    /// chosen enum name string is what gets stored in VotingState.
    /// </summary>
    private RenderFragment StateSelect() => builder =>
    {
        builder.OpenComponent<MudContainer>(0);
        builder.AddComponentParameter(1, "MaxWidth", MaxWidth.ExtraExtraLarge);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudSelect<string>>(0);
            container.AddComponentParameter(1, "Label", PageContents.VotingStateLabel);
            container.AddComponentParameter(2, "Variant", FieldVariant);
            container.AddComponentParameter(3, "AnchorOrigin", Origin.BottomCenter);
            container.AddComponentParameter(4, "Adornment", Adornment.None);
            container.AddComponentParameter(5, "Required", true);
            container.AddComponentParameter(6, "Value", _signupFormData.VotingState);
            container.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _signupFormData.VotingState = value));
            container.AddAttribute(8, "ChildContent", (RenderFragment)(items =>
            {
                foreach (var state in Enum.GetNames(typeof(jaldeRia.Shared.Utilities.Const.UsState)))
                {
                    items.OpenComponent<MudSelectItem<string>>(0);
                    items.AddComponentParameter(1, "Value", state);
                    items.CloseComponent();
                }
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Checks _signupFormData.EmailAddress in three steps: empty, then syntax through EmailUtil,
    /// then a remote check through ApiSignupFormService.CheckOneAsync. It returns null when all
    /// pass and a message otherwise. The remote check runs on each validation and again on submit.
    /// </summary>
    private async Task<string?> ValidateEmailAddress(string email)
    {
        if (_signupFormData.EmailAddress.IsNullOrEmpty())
        {
            return PageContents?.MissingEmailAddressText ?? "";
        }
        
        if (!EmailUtil.IsValidEmail(_signupFormData.EmailAddress!))
        {
            return PageContents?.InvalidEmailAddressText;
        }

        var neverBounce = await ApiSignupFormService.CheckOneAsync(_signupFormData.EmailAddress);
        if (!neverBounce.IsValid())
        {
            if (!string.IsNullOrEmpty(neverBounce.Sugg))
            {
                return (PageContents?.NotFoundWithSuggestionEmailAddressText ?? "")
                        .Replace("{Email}", neverBounce.Email)
                        .Replace("{Sugg}", neverBounce.Sugg);
            }
            return PageContents?.NotFoundEmailAddressText ?? "";
        }

        return null;
    }

    /// <summary>
    /// This check runs only from OnSubmitClick and repeats the Required check done by the text
    /// field.
    /// </summary>
    private string? ValidateFirstname(string firstname)
    {
        if (firstname.IsNullOrEmpty())
        {
            return PageContents?.MissingFirstNameText ?? "";
        }
        return null;
    }

    private string? ValidateLastname(string lastname)
    {
        if (lastname.IsNullOrEmpty())
        {
            return PageContents?.MissingLastNameText ?? "";
        }
        return null;
    }


    /// <summary>
    /// Reruns all three validators itself rather than reading the form's state, so the remote email
    /// check is called once more here.
    /// </summary>
    private async Task OnSubmitClick(MouseEventArgs args)
    {
        var validatedEmail = await ValidateEmailAddress(_signupFormData.EmailAddress!);
        var validatedFirstname = ValidateFirstname(_signupFormData.FirstName!);
        var validatedLastname = ValidateLastname(_signupFormData.LastName!);


        // The submit proceeds only when every validator returns null or empty and either a mailing
        // address was passed in or a voting state was chosen. Otherwise the click does nothing
        // further.
        if (validatedEmail.IsNullOrEmpty() &&
            validatedFirstname.IsNullOrEmpty() &&
            validatedLastname.IsNullOrEmpty() &&
            (PostCardMailingAddress is not null || !_signupFormData.VotingState.IsNullOrEmpty())
        )
        {
            // A supplied mailing address overwrites any voting state the user picked in the
            // select.
            if (PostCardMailingAddress is not null)
            {
                _signupFormData.VotingAddress = PostCardMailingAddress.SingleLineAddress;
                _signupFormData.VotingAddress1 = PostCardMailingAddress.StreetAddress;
                _signupFormData.VotingCity = PostCardMailingAddress.City;
                _signupFormData.VotingState = PostCardMailingAddress.State;
                _signupFormData.VotingZipCode = PostCardMailingAddress.Zip;

                // The normalized address comes from the service, using the single-line form of the
                // mailing address.
                _signupFormData.NormalizedAddress = await ApiSignupFormService.GetNormalizedAddress(PostCardMailingAddress.SingleLineAddress);
            }

            var request = new GetSubscriberRequest { EmailAddress = _signupFormData.EmailAddress! };
            var subscriber = await ApiSubscriberService.GetOrCreateSubscriber(request);


            // Without a mailing address, PostCardMailingAddressK is sent as 0.
            var postcardMailing = new EmailListSubscriberPostcardMailingModel
            {
                PostCardCreativeK = PostCardCreative.PostCardCreativeK,
                CrmSyncStatusK = CrmSyncStatus.Waiting,
                PostCardMailingAddressK = PostCardMailingAddress?.PostCardMailingAddressK ?? 0,
            };

            // A key of 0 is treated as a subscriber that is not yet stored. That path subscribes,
            // then replaces the local subscriber with the one returned in the response.
            if (subscriber.EmailListSubscriberK == 0)
            {
                postcardMailing.IsNewSubscriber = true;

                var data = new PostSubscribeData
                {
                    BaseUrl = NavigationManager.BaseUri,
                    SignupForm = null,
                    MarketingEvent = null,
                    PostcardMailing = postcardMailing,
                    PartnerK = AppState.Voter.mrPartnerK,
                    VisitK = AppState.Voter.mrVisitK ?? 0,
                    SubscribeFormData = _signupFormData,
                    Reference = "",
                };

                var subscribeResponse = await ApiSubscriberService.Subscribe(data);

                subscriber = subscribeResponse.Subscriber;
            }
            else
            {
                // An existing subscriber is updated by key through SubscriberOld. The local
                // subscriber object is not refreshed from this call.
                postcardMailing.IsNewSubscriber = false;

                var data = new PostSubscriberUpdateData
                {
                    BaseUrl = NavigationManager.BaseUri,
                    SignupForm = null,
                    MarketingEvent = null,
                    PostcardMailing = postcardMailing,
                    PartnerK = AppState.Voter.mrPartnerK,
                    VisitK =  AppState.Voter.mrVisitK ?? 0,
                    SubscribeFormData = _signupFormData,
                    Reference = "",
                    EmailListSubscriberK = subscriber.EmailListSubscriberK
                };

                await ApiSubscriberService.SubscriberOld(data);
            }

            // App state receives either the subscriber returned by Subscribe or the one from
            // GetOrCreateSubscriber.
            await AppStateProvider.UpdateSubscriber(subscriber);
            // Closing with Ok(true) lets a caller awaiting the dialog's result see a completed
            // submit.
            MudDialog.Close(DialogResult.Ok(true));
            await InvokeAsync(StateHasChanged);
        }
    }
}
