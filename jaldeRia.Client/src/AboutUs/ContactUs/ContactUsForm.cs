/*
 * Renders the contact form, validates it and posts it through ContactUsApiService, then replaces
 * the form with a success alert. BuildRenderTree picks one of two fragments from _sendSuccess:
 * FormView, which binds every input two-way to _model, or SuccessView. The submit button calls
 * Submit, which checks the hidden be1f891e6a0 field first, then validates through the captured
 * MudForm, trims the model and calls SendEmail. SendEmail sets the _sending, _sendSuccess and
 * _displayGeneralError flags that the next render reads. All labels and messages come from the
 * cascaded _contents, so the component needs a ContactUsPageContents ancestor.
 */
using IVG.Data.Libs.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using MudBlazor;
using Newtonsoft.Json;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.ContactUs;
using jaldeRia.Shared.Utilities.Const;
using System.ComponentModel.DataAnnotations;


namespace jaldeRia.Client.Components.AboutUs.ContactUs;

public class ContactUsForm : IVG_ComponentBase
{
    /// <summary>
    /// Supplied by the nearest ancestor CascadingValue of this type, matched by type rather than by
    /// name. Every label, required-error text and reason option in FormView and SuccessView is read
    /// from it on each render.
    /// </summary>
    [CascadingParameter] public required ContactUsPageContents _contents { get; set; }
    /// <summary>
    /// Created in OnInitialized and bound to each input through its Value and ValueChanged pair, so
    /// it always holds what the user has typed. Submit trims it and posts it.
    /// </summary>
    public required ContactUsFormModel _model;
    /// <summary>
    /// Assigned by the reference capture in FormView once the form has rendered. Submit calls
    /// Validate on it; the only caller is the button inside that form, so the reference is set by
    /// the time a click can happen.
    /// </summary>
    public required MudForm form;
    bool _displayGeneralError;
    /// <summary>
    /// Drives the MudOverlay's Visible attribute, which blocks clicks on the form while the post is
    /// in flight.
    /// </summary>
    bool _sending;
    /// <summary>
    /// Once true, BuildRenderTree renders only SuccessView. Nothing in this class sets it back, so
    /// the form stays gone for the life of this component instance.
    /// </summary>
    bool _sendSuccess = false;

    /// <summary>
    /// Sequence numbers passed to the builder are constants tied to source positions, which
    /// Blazor's diff uses to match frames between renders. When editing, keep each one unique and
    /// unchanged.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (_sendSuccess)
        {
            SuccessView()(__builder);
            return;
        }

        FormView()(__builder);
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Seeds the model with the voter's keys from AppState so they go along with the form. The
        // user-entered fields start empty.
        _model = new ContactUsFormModel
        {
            VoterK = AppState.Voter.VoterK,
            PartnerK = AppState.Voter.mrPartnerK
        };

    }

    /// <summary>
    /// Runs in this order: honeypot check, full-form validation, a log entry, trimming, then the
    /// post. A single StateHasChanged at the end shows validation messages, the error text or the
    /// success view.
    /// </summary>
    private async Task Submit()
    {
        // A non-empty hidden field stops the submit before validation or any network call. It
        // shows the same GeneralError as a failed post, so the visible response is the same either
        // way.
        if (_model.be1f891e6a0.IsNullOrWhiteSpace() == false)
        {
            _displayGeneralError = true;
            StateHasChanged();
            return;
        }

        // Runs each field's Required, MaxLength and Validation rules and updates form.IsValid,
        // which the next lines read.
        await form.Validate();
        // A valid form logs the whole model as compact JSON; an invalid one logs only "not valid".
        Logger.LogInformation(!form.IsValid ? "not valid" : _model.ToJson(ReferenceLoopHandling.Error, Formatting.None));
        if (form.IsValid)
        {
            // Trimming happens after validation, so the rules ran on the untrimmed text while the
            // trimmed text is what gets posted.
            _model.Trim();
            await SendEmail();
        }
        else
        {
            Logger.LogInformation("not valid");
        }
        StateHasChanged();
    }

    /// <summary>
    /// Posts the model and turns the outcome into flags: success sets _sendSuccess, and any
    /// exception sets _displayGeneralError. Submit's StateHasChanged then renders the result.
    /// </summary>
    private async Task SendEmail()
    {
        try
        {
            // Set before the await so the overlay can cover the form during the call. The finally
            // block clears it on both the success and the failure path.
            _sending = true;
            await ContactUsApiService.PostContactForm(_model);
            // Only reached when PostContactForm completes without throwing.
            _sendSuccess = true;
            return;
        }
        catch (Exception e)
        {
            // The exception is logged at Information level and not rethrown. The user sees only
            // _contents.GeneralError, and the form stays filled in for another try.
            Logger.LogInformation(e, "An error occurred while submitting the contact us form");
            _displayGeneralError = true;
            return;
        }
        finally
        {
            _sending = false;
        }
    }

    /// <summary>
    /// A filled success alert showing _contents.SubmitSuccessMessage. It replaces the whole form
    /// after a successful post.
    /// </summary>
    RenderFragment SuccessView() => __builder =>
    {
        __builder.OpenComponent<MudAlert>(0);
        __builder.AddAttribute(1, "Variant", Variant.Filled);
        __builder.AddAttribute(2, "Severity", Severity.Success);
        __builder.AddAttribute(3, "ChildContent", new RenderFragment(__builder2 =>
        {
            __builder2.AddContent(4, _contents.SubmitSuccessMessage);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// A MudForm bound to _model wraps a two-column MudGrid. Reason, state, email, subject and
    /// message take full rows; first and last name share a row from md width up. After the grid
    /// comes the optional error line and the submit button, then an overlay over everything.
    /// </summary>
    RenderFragment FormView() => __builder =>
    {
        __builder.OpenComponent<MudForm>(5);
        __builder.AddAttribute(6, "Model", _model);
        // Relative positioning anchors the overlay opened with Absolute below, so it covers only
        // this form.
        __builder.AddAttribute(7, "Style", "position: relative;");
        __builder.AddAttribute(8, "ChildContent", new RenderFragment(__builder2 =>
        {
            __builder2.OpenComponent<MudGrid>(9);
            __builder2.AddAttribute(10, "Spacing", 2);
            __builder2.AddAttribute(11, "ChildContent", new RenderFragment(__builder3 =>
            {
                __builder3.OpenComponent<MudItem>(12);
                __builder3.AddAttribute(13, "xs", 12);
                __builder3.AddAttribute(14, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<MudText>(15);
                    __builder4.AddAttribute(16, "Typo", Typo.body1);
                    __builder4.AddAttribute(17, "Class", "mb-4");
                    __builder4.AddAttribute(18, "Align", Align.Center);
                    __builder4.AddAttribute(19, "ChildContent", new RenderFragment(__builder5 =>
                    {
                        __builder5.AddContent(20, _contents.ReasonLeadLabel);
                    }));
                    __builder4.CloseComponent();

                    // Required reason picker. The stored value is a dictionary key from
                    // MakeReasonOptions, not the translated text shown to the user.
                    __builder4.OpenComponent<MudSelect<string>>(22);
                    __builder4.AddAttribute(23, "Label", _contents.ReasonLabel);
                    __builder4.AddAttribute(24, "Variant", Variant.Outlined);
                    __builder4.AddAttribute(25, "AnchorOrigin", Origin.BottomCenter);
                    __builder4.AddAttribute(26, "Required", true);
                    __builder4.AddAttribute(27, "RequiredError", _contents.ReasonRequiredError);
                    __builder4.AddAttribute(28, "Value", _model.ContactReason);
                    // Writes the chosen key into _model; because Value is read from _model on
                    // every render, the select shows the new choice on the next render.
                    __builder4.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.ContactReason = value));
                    __builder4.AddAttribute(30, "ChildContent", new RenderFragment(__builder5 =>
                    {
                        foreach (var item in MakeReasonOptions(_contents))
                        {
                            __builder5.OpenComponent<MudSelectItem<string>>(31);
                            // Key is stored and Value is displayed. For example, picking the
                            // feedback option stores "Feedback" in ContactReason while showing
                            // _contents.WithFeedbackReason.
                            __builder5.AddAttribute(32, "Value", item.Key);
                            __builder5.AddAttribute(33, "ChildContent", new RenderFragment(__builder6 =>
                            {
                                __builder6.AddContent(34, item.Value);
                            }));
                            __builder5.CloseComponent();
                        }
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();

                __builder3.OpenComponent<MudItem>(36);
                __builder3.AddAttribute(37, "xs", 12);
                __builder3.AddAttribute(38, "md", 6);
                __builder3.AddAttribute(39, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<MudTextField<string>>(40);
                    __builder4.AddAttribute(41, "Label", _contents.FirstNameLabel);
                    __builder4.AddAttribute(42, "Variant", Variant.Outlined);
                    // First and last name are both required and capped at 50 characters.
                    __builder4.AddAttribute(43, "MaxLength", 50);
                    __builder4.AddAttribute(44, "Required", true);
                    __builder4.AddAttribute(45, "RequiredError", _contents.FirstNameRequiredError);
                    __builder4.AddAttribute(46, "Value", _model.FirstName);
                    __builder4.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.FirstName = value));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();

                __builder3.OpenComponent<MudItem>(49);
                __builder3.AddAttribute(50, "xs", 12);
                __builder3.AddAttribute(51, "md", 6);
                __builder3.AddAttribute(52, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<MudTextField<string>>(53);
                    __builder4.AddAttribute(54, "Label", _contents.LastNameLabel);
                    __builder4.AddAttribute(55, "Variant", Variant.Outlined);
                    __builder4.AddAttribute(56, "MaxLength", 50);
                    __builder4.AddAttribute(57, "Required", true);
                    __builder4.AddAttribute(58, "RequiredError", _contents.LastNameRequiredError);
                    __builder4.AddAttribute(59, "Value", _model.LastName);
                    __builder4.AddAttribute(60, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.LastName = value));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();

                __builder3.OpenComponent<MudItem>(62);
                __builder3.AddAttribute(63, "xs", 12);
                __builder3.AddAttribute(64, "ChildContent", new RenderFragment(__builder4 =>
                {
                    // Not marked Required, so State may still be null when the form is posted.
                    __builder4.OpenComponent<MudSelect<string>>(65);
                    __builder4.AddAttribute(66, "Label", _contents.StateLabel);
                    __builder4.AddAttribute(67, "Variant", Variant.Outlined);
                    __builder4.AddAttribute(68, "AnchorOrigin", Origin.BottomCenter);
                    __builder4.AddAttribute(69, "Value", _model.State);
                    __builder4.AddAttribute(70, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.State = value));
                    __builder4.AddAttribute(71, "ChildContent", new RenderFragment(__builder5 =>
                    {
                        // Options are the UsState member names, so State holds an enum name as a
                        // string. No display text is given apart from that value.
                        foreach (var item in Enum.GetNames(typeof(UsState)))
                        {
                            __builder5.OpenComponent<MudSelectItem<string>>(72);
                            __builder5.AddAttribute(73, "Value", item);
                            __builder5.CloseComponent();
                        }
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();

                __builder3.OpenComponent<MudItem>(75);
                __builder3.AddAttribute(76, "xs", 12);
                __builder3.AddAttribute(77, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<MudTextField<string>>(78);
                    __builder4.AddAttribute(79, "Label", _contents.EmailLabel);
                    __builder4.AddAttribute(80, "Variant", Variant.Outlined);
                    __builder4.AddAttribute(81, "MaxLength", 50);
                    __builder4.AddAttribute(82, "Required", true);
                    __builder4.AddAttribute(83, "RequiredError", _contents.EmailRequiredError);
                    // EmailAddressAttribute accepts null, so the Required rule above is what
                    // rejects an empty email. This attribute only checks the format of a non-empty
                    // value.
                    __builder4.AddAttribute(84, "Validation", new EmailAddressAttribute() { ErrorMessage = _contents.EmailFormatError });
                    __builder4.AddAttribute(85, "Value", _model.Email);
                    __builder4.AddAttribute(86, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Email = value));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();

                __builder3.OpenComponent<MudItem>(88);
                __builder3.AddAttribute(89, "xs", 12);
                __builder3.AddAttribute(90, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<MudTextField<string>>(91);
                    __builder4.AddAttribute(92, "Label", _contents.SubjectLabel);
                    // Optional and capped at 150 characters.
                    __builder4.AddAttribute(93, "MaxLength", 150);
                    __builder4.AddAttribute(94, "Variant", Variant.Outlined);
                    __builder4.AddAttribute(95, "Value", _model.Subject);
                    __builder4.AddAttribute(96, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Subject = value));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();

                __builder3.OpenComponent<MudItem>(98);
                __builder3.AddAttribute(99, "xs", 12);
                __builder3.AddAttribute(100, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<MudTextField<string>>(101);
                    __builder4.AddAttribute(102, "Label", _contents.MessageLabel);
                    __builder4.AddAttribute(103, "Variant", Variant.Outlined);
                    __builder4.AddAttribute(104, "Required", true);
                    // Required message of up to 2000 characters, shown as a five-line text area.
                    __builder4.AddAttribute(105, "MaxLength", 2000);
                    __builder4.AddAttribute(106, "Lines", 5);
                    __builder4.AddAttribute(107, "RequiredError", _contents.MessageRequiredError);
                    __builder4.AddAttribute(108, "Value", _model.Message);
                    __builder4.AddAttribute(109, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.Message = value));
                    __builder4.CloseComponent();

                    // Honeypot: hidden from people, a filled value marks the submission as spam
                    __builder4.OpenComponent<MudTextField<string>>(111);
                    __builder4.AddAttribute(112, "Label", "be1f891e6a0");
                    __builder4.AddAttribute(113, "Variant", Variant.Outlined);
                    __builder4.AddAttribute(114, "Class", "d-none");
                    __builder4.AddAttribute(115, "Value", _model.be1f891e6a0);
                    // Whatever lands in this field is what Submit checks first; any non-whitespace
                    // value blocks the post.
                    __builder4.AddAttribute(116, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _model.be1f891e6a0 = value));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();

                // The error text sits in the grid between the message item and the button. It
                // appears after a blocked or failed submit.
                if (_displayGeneralError)
                {
                    __builder3.OpenComponent<MudText>(117);
                    __builder3.AddAttribute(118, "Color", MudBlazor.Color.Error);
                    __builder3.AddAttribute(119, "ChildContent", new RenderFragment(__builder4 =>
                    {
                        __builder4.AddContent(120, _contents.GeneralError);
                    }));
                    __builder3.CloseComponent();
                }

                __builder3.OpenComponent<MudItem>(121);
                __builder3.AddAttribute(122, "xs", 12);
                __builder3.AddAttribute(123, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<MudButton>(124);
                    __builder4.AddAttribute(125, "Variant", Variant.Filled);
                    __builder4.AddAttribute(126, "Color", MudBlazor.Color.Warning);
                    __builder4.AddAttribute(127, "FullWidth", true);
                    // A plain button, not a native form submit, so the only path to sending is
                    // OnClick calling Submit.
                    __builder4.AddAttribute(128, "ButtonType", ButtonType.Button);
                    __builder4.AddAttribute(129, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
                    __builder4.AddAttribute(130, "ChildContent", new RenderFragment(__builder5 =>
                    {
                        __builder5.AddContent(131, _contents.SubmitLabel);
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();

            // Click blocker while sending
            __builder2.OpenComponent<MudOverlay>(133);
            __builder2.AddAttribute(134, "Visible", _sending);
            __builder2.AddAttribute(135, "Absolute", true);
            __builder2.AddAttribute(136, "DarkBackground", true);
            // The negative-margin class extends the overlay a little past the form edges. Together
            // with Absolute and the form's relative position, it covers the padding around the
            // fields.
            __builder2.AddAttribute(137, "Class", "ma-n4");
            __builder2.CloseComponent();
        }));
        // Stores the rendered MudForm instance in form, which is what Submit validates.
        __builder.AddComponentReferenceCapture(138, value => form = (MudForm)value);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilt on each render from the cascaded contents. Keys are fixed English strings saved as
    /// ContactReason; values are the translated option labels, listed in insertion order.
    /// </summary>
    private Dictionary<string, string> MakeReasonOptions(ContactUsPageContents contents) => new Dictionary<string, string>
    {
        { "Question About TeltaNix", _contents.AboutVoterGuideReason},
        { "Question About Election", _contents.AboutElectionReason},
        { "Question About Website", _contents.AboutWebsiteReason},
        { "Feedback", _contents.WithFeedbackReason}
    };
}
