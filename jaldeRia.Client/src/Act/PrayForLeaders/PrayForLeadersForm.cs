/*
 * Renders a sign-up form for the prayer-for-leaders page and sends the filled-in model to the API
 * service. Rendering is built by hand with RenderTreeBuilder: BuildRenderTree either shows a
 * success alert or a stack that holds BuildStackContent, which wraps BuildFormContent in a
 * MudForm. The text fields and the select write straight into _model through ValueChanged
 * callbacks. Submit runs the form's validation, including the remote address and email checks.
 * Only when the form is valid does it post the model and switch the component into its success
 * view.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.PFL;
using IVG.Libs;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.PrayForLeaders;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using MudBlazor;
namespace jaldeRia.Client.Components.Act.PrayForLeaders;

public class PrayForLeadersForm : IVG_ComponentBase
{
  [Inject]
  private IPrayForLeadersApiService PrayForLeadersApiService { get; set; } = default!;

  /// <summary>
  /// Set by the reference capture in BuildStackContent once the MudForm renders; Submit calls
  /// Validate and reads IsValid on it, so it needs that first render.
  /// </summary>
  public required MudForm form;

  /// <summary>
  /// Created in OnInitializedAsync with the voter and partner keys from AppState; every field
  /// callback and validator reads or writes this instance.
  /// </summary>
  public required PrayForLeadersFormModel _model;

  /// <summary>
  /// Starts empty, so the select shows no options until OnInitializedAsync has loaded and sorted
  /// the choices.
  /// </summary>
  private List<HowFoundModel> _howFounds = [];

  /// <summary>
  /// Supplies every label, prompt, error and message string shown by this form.
  /// </summary>
  [CascadingParameter]
  public required PrayForLeadersPageContent _contents { get; set; }

  private bool _displayGeneralError;
  private bool _sending;
  /// <summary>
  /// Once set by a successful Submit, the next render shows only the success alert and drops the
  /// form.
  /// </summary>
  private bool _sendSuccess;

  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    // The early return stops the form stack from being built in the success state. The alert uses
    // sequence numbers 0–3 and the stack uses 10–14, so the two branches never share numbers.
    if (_sendSuccess)
    {
      builder.OpenComponent<MudAlert>(0);
      builder.AddComponentParameter(1, "Variant", Variant.Filled);
      builder.AddComponentParameter(2, "Severity", Severity.Success);
      builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(alert => alert.AddContent(0, _contents.SuccessMessage)));
      builder.CloseComponent();
      return;
    }

    builder.OpenComponent<MudStack>(10);
    builder.AddComponentParameter(11, "Class", "py-8 mud-background-gray");
    builder.AddComponentParameter(12, "Spacing", 2);
    builder.AddComponentParameter(13, "AlignItems", (AlignItems?)AlignItems.Center);
    builder.AddComponentParameter(14, "ChildContent", (RenderFragment)BuildStackContent);
    builder.CloseComponent();
  }

  private void BuildStackContent(RenderTreeBuilder builder)
  {
    builder.OpenComponent<PageHeadingBanner>(0);
    builder.AddComponentParameter(1, "Title", _contents.FormTitle);
    builder.CloseComponent();

    builder.OpenComponent<IVG_Text>(2);
    builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(text =>
      text.AddContent(0, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_contents.FormBlurb))));
    builder.CloseComponent();

    builder.OpenComponent<MudContainer>(4);
    builder.AddComponentParameter(5, "MaxWidth", MaxWidth.ExtraLarge);
    builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(container =>
    {
      container.OpenComponent<MudForm>(0);
      container.AddComponentParameter(1, "Model", _model);
      container.AddComponentParameter(2, "Style", "position: relative;");
      container.AddComponentParameter(3, "ChildContent", (RenderFragment)BuildFormContent);
      // Reassigns form on each render, so Submit always uses the live MudForm instance.
      container.AddComponentReferenceCapture(4, value => form = (MudForm)value);
      container.CloseComponent();
    }));
    builder.CloseComponent();
  }

  private void BuildFormContent(RenderTreeBuilder builder)
  {
    builder.OpenComponent<MudGrid>(0);
    builder.AddComponentParameter(1, "Spacing", 2);
    builder.AddComponentParameter(2, "Class", "px-8");
    builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(grid =>
    {
      // Each AddItem call starts 10 apart, which leaves room for the four sequence numbers AddItem
      // uses (sequence to sequence+3).
      AddItem(grid, 0, 6, item => AddTextField(item, _contents.FirstNamePrompt, null, 50, true,
        _contents.FirstNameRequiredError, null, _model.FirstName, value => _model.FirstName = value));

      AddItem(grid, 10, 6, item => AddTextField(item, _contents.LastNamePrompt, null, 50, true,
        _contents.LastNameRequiredError, null, _model.LastName, value => _model.LastName = value));

      // Passing null for md makes this item full width at every breakpoint. The prompt is used as
      // a placeholder rather than a label, and no length limit is set.
      AddItem(grid, 20, null, item => AddTextField(item, null, _contents.AddressPrompt, null, true,
        _contents.AddressRequiredError, ValidateVotingAddress, _model.VotingAddress, value => _model.VotingAddress = value));

      AddItem(grid, 30, null, item => AddTextField(item, _contents.EmailAddressPrompt, null, 50, true,
        _contents.EmailAddressRequiredError, ValidateEmailAddress, _model.EmailAddress, value => _model.EmailAddress = value));

      AddItem(grid, 40, 6, item =>
      {
        item.OpenComponent<MudSelect<HowFoundModel>>(0);
        item.AddComponentParameter(1, "Label", _contents.HowDidYouHear);
        item.AddComponentParameter(2, "Variant", Variant.Outlined);
        item.AddComponentParameter(3, "AnchorOrigin", Origin.BottomCenter);
        item.AddComponentParameter(4, "Dense", false);
        item.AddComponentParameter(5, "Value", _model.HowFound);
        // Stores the chosen HowFoundModel instance itself in the model, not its text.
        item.AddComponentParameter(6, "ValueChanged",
          EventCallback.Factory.Create<HowFoundModel>(this, value => _model.HowFound = value));
        item.AddComponentParameter(7, "ChildContent", (RenderFragment)(options =>
        {
          // Options appear in Sort order because OnInitializedAsync sorted _howFounds.
          foreach (var howFound in _howFounds)
          {
            options.OpenComponent<MudSelectItem<HowFoundModel>>(0);
            options.AddComponentParameter(1, "Value", howFound);
            options.AddComponentParameter(2, "ChildContent", (RenderFragment)(option => option.AddContent(0, howFound.Text)));
            options.CloseComponent();
          }
        }));
        item.CloseComponent();
      });

      AddItem(grid, 50, 6, item => AddTextField(item, _contents.AdditionalInformationPrompt, null, 250, false,
        null, null, _model.AdditionalInformation, value => _model.AdditionalInformation = value));
    }));
    builder.CloseComponent();

    builder.AddMarkupContent(4, "<br>");

    builder.OpenComponent<MudContainer>(5);
    builder.AddComponentParameter(6, "MaxWidth", MaxWidth.ExtraSmall);
    builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(container =>
    {
      container.OpenComponent<MudButton>(0);
      container.AddComponentParameter(1, "Variant", Variant.Filled);
      container.AddComponentParameter(2, "Color", Color.Warning);
      container.AddComponentParameter(3, "FullWidth", true);
      container.AddComponentParameter(4, "ButtonType", ButtonType.Button);
      // ButtonType.Button keeps the click from acting as a form submit, so validation and sending
      // happen only through Submit.
      container.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
      container.AddComponentParameter(6, "ChildContent", (RenderFragment)(button => button.AddContent(0, _contents.ButtonText)));
      container.CloseComponent();
    }));
    builder.CloseComponent();
  }

  /// <summary>
  /// Lays out content in a grid cell that is 12 columns on xs and, when md is given, md columns
  /// from the md breakpoint up. It uses sequence, sequence+1, sequence+2 and sequence+3. For
  /// example, sequence 20 gives MudItem 20, xs 21, md 22 (skipped when md is null) and ChildContent
  /// 23.
  /// </summary>
  private static void AddItem(RenderTreeBuilder builder, int sequence, int? md, RenderFragment content)
  {
    builder.OpenComponent<MudItem>(sequence);
    builder.AddComponentParameter(sequence + 1, "xs", 12);
    if (md.HasValue)
      builder.AddComponentParameter(sequence + 2, "md", md.Value);
    builder.AddComponentParameter(sequence + 3, "ChildContent", content);
    builder.CloseComponent();
  }

  /// <summary>
  /// Parameters are added only when supplied, but each kind keeps a fixed sequence number. Skipping
  /// one therefore leaves the others' numbers unchanged between renders.
  /// </summary>
  private void AddTextField(RenderTreeBuilder builder, string? label, string? placeholder, int? maxLength,
    bool required, string? requiredError, Func<string, Task<string?>>? validation,
    string? value, Action<string> setValue)
  {
    builder.OpenComponent<MudTextField<string>>(0);
    if (label != null)
      builder.AddComponentParameter(1, "Label", label);
    builder.AddComponentParameter(2, "Variant", Variant.Outlined);
    if (placeholder != null)
      builder.AddComponentParameter(3, "Placeholder", placeholder);
    if (maxLength.HasValue)
      builder.AddComponentParameter(4, "MaxLength", maxLength.Value);
    // RequiredError is only passed together with Required, so a requiredError given with required
    // false is ignored.
    if (required)
    {
      builder.AddComponentParameter(5, "Required", true);
      builder.AddComponentParameter(6, "RequiredError", requiredError);
    }
    if (validation != null)
      builder.AddComponentParameter(7, "Validation", validation);
    builder.AddComponentParameter(8, "Value", value);
    builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
    builder.CloseComponent();
  }

  protected override async Task OnInitializedAsync()
  {
    await base.OnInitializedAsync();
    _model = new()
    {
      VoterK = AppState.Voter.VoterK,
      PartnerK = AppState.Voter.mrPartnerK
    };
    var choices = await PrayForLeadersApiService.GetHowFound();

    // Copies the choices into a new list ordered by Sort ascending.
    _howFounds = [.. choices
      .OrderBy(x => x.Sort)];
  }



  async Task Submit()
  {
    // When the model's be1f891e6a0 field holds any non-whitespace text, the method stops before
    // validating or sending and only raises the general error flag.
    var botCheck = _model.be1f891e6a0;
    if (!string.IsNullOrWhiteSpace(botCheck))
    {
      // oops!
      _displayGeneralError = true;
      StateHasChanged();
      return;
    }

    // Runs all field validators, including the address and email checks that call the API
    // services, before IsValid is read.
    await form.Validate();
    // Writes the whole model as JSON to the log when valid; otherwise it logs only "not valid".
    Logger.LogInformation(form.IsValid
      ? _model.ToJson()
      : "not valid");

    if (form.IsValid)
    {
      // If this call throws, _sendSuccess stays false and the form remains on screen.
      await PrayForLeadersApiService.SubscribePfl(_model);
      _sendSuccess = true;
    }

    // Re-renders so that either the success alert or the validation messages appear.
    StateHasChanged();
  }

  /// <summary>
  /// Returns null when the address is accepted, or an error message otherwise.
  /// </summary>
  private async Task<string?> ValidateVotingAddress(string votingAddress)
  {
    if (votingAddress.IsNullOrEmpty())
      return _contents.AddressRequiredError;
    string? rtn = null;

    // Copies the typed value into the model before the remote call.
    if (votingAddress != _model.VotingAddress)
      _model.VotingAddress = votingAddress;

    var normalizedAddress = await ApiSignupFormService.GetNormalizedAddress(votingAddress);
    if (normalizedAddress == null || normalizedAddress.NormalizedAddress.IsNullOrEmpty())
    {
      rtn = _contents.InvalidVotingAddressText ?? "";
    }
    // Stores the lookup result even when it is null or has an empty NormalizedAddress, so a failed
    // check clears any earlier normalized address.
    _model.NormalizedAddress = normalizedAddress;

    // A null result stays null. An error text has each "<br/>" turned into a space, so
    // "Bad<br/>address" becomes "Bad address".
    rtn = rtn?.Replace("<br/>", " ");
    return rtn;
  }

  private async Task<string?> ValidateEmailAddress(string email)
  {
    // These checks read _model.EmailAddress rather than the email argument. They stop at the first
    // failure: empty, then badly formed, then rejected by the remote check.
    if (_model.EmailAddress.IsNullOrEmpty())
      return _contents.EmailAddressRequiredError;

    if (!EmailUtil.IsValidEmail(_model.EmailAddress))
      return _contents.InvalidEmailAddressText;

    var result = await ApiSignupFormService.CheckOneAsync(_model.EmailAddress);
    if (!result.IsValid())
    {
      if (!string.IsNullOrEmpty(result.Sugg))
      {
        return (_contents?.NotFoundWithSuggestionEmailAddressText ?? "")
            .Replace("{Email}", result.Email)
            .Replace("{Sugg}", result.Sugg);
      }
      else
      {
        return _contents?.NotFoundEmailAddressText ?? "";
      }
    }

    // Null tells MudBlazor the field is valid.
    return null;
  }
}
