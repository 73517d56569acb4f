/*
 * Shows the donation page under four route templates and builds its render tree by hand: a page
 * title, then a stack holding a Fetch component followed by the mail-donation block. Fetch calls
 * SetFormID with the route's year, title and edition, and once that finishes it renders a visit
 * logger and the donation form banner. SetFormID sets _formId and _widgetId as side effects; the
 * bool it returns is not read. UTM query values are captured at initialization and serialized into
 * the acquisition source passed to the visit logger.
 */
using System.Linq;
using Blazored.LocalStorage;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.CrmForm;
using LazyCache;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Serilog;
using Serilog.Context;

namespace jaldeRia.Client.Components.Donate;

[Route("/give")]
[Route("/donate")]
[Route("/give/{year?}/{title?}/{edition?}")]
[Route("/donate/{year?}/{title?}/{edition?}")]
public class DonatePage : IVG_ComponentBase
{
	[Parameter]
	public string? Year { get; set; }

	[Parameter]
	public string? Title { get; set; }

	[Parameter]
	public string? Edition { get; set; }

	[SupplyParameterFromQuery(Name = "utm_campaign")]
	public string? UtmCampaign { get; set; }

	[SupplyParameterFromQuery(Name = "utm_medium")]
	public string? UtmMedium { get; set; }

	[SupplyParameterFromQuery(Name = "utm_source")]
	public string? UtmSource { get; set; }

	[SupplyParameterFromQuery(Name = "utm_content")]
	public string? UtmContent { get; set; }

	private CrmFormModel? _donForm = null;
	private UTM_Parameters _utmParameters = new();

	private string? _formId;
	private string? _widgetId;

	private string? _acquisitionSource;
	/// <summary>
	/// Both sides are lowercased, so the culture match ignores case; any culture other than en-US
	/// gets the second form id, and the same rule picks the widget id below.
	/// </summary>
	private string? DEFAULT_FORM_ID => AppState.MrCulture.ToLower() == "en-US".ToLower() ? "base-donation-form" : "base-donation-form-es";
	private string? DEFAULT_WIDGET_ID => AppState.MrCulture.ToLower() == "en-US".ToLower() ? "raiseDonorsEmbedForm_637897831950842083" : "raiseDonorsEmbedForm_638591911515653986";

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<PageTitle>(0);
		builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "iVG - Give")));
		builder.CloseComponent();

		builder.OpenComponent<MudStack>(3);
		builder.AddAttribute(4, "ChildContent", (RenderFragment)RenderStackContent);
		builder.CloseComponent();
	}

	private void RenderStackContent(RenderTreeBuilder builder)
	{
		// Fetch delays the banner until the asynchronous form lookup has finished, so the banner
		// is built with the resolved _formId and _widgetId.
		builder.OpenComponent<Fetch<bool, SetFormIDRequest>>(0);
		builder.AddComponentParameter(1, "FetchFunc", (Func<SetFormIDRequest, Task<bool>>)SetFormID);
		builder.AddComponentParameter(2, "Args", _setFormIDRequest);
		builder.AddComponentParameter(3, "OkView", (RenderFragment<bool>)RenderDonationForm);
		builder.CloseComponent();

		builder.OpenComponent<_Shared.DonateByMail.DonateByMail>(4);
		builder.CloseComponent();
	}

	private RenderFragment RenderDonationForm(bool formIdSet) => builder =>
	{
		builder.OpenComponent<LogVisit>(0);
		builder.AddComponentParameter(1, "WebPageK", WebPage.Donate);
		builder.AddComponentParameter(2, "DonationPageName", GetDonationPageName());
		builder.AddComponentParameter(3, "AcquisitionSource", _acquisitionSource);
		builder.CloseComponent();

		builder.OpenComponent<DonateFormBanner>(4);
		builder.AddComponentParameter(5, "FormId", _formId);
		builder.AddComponentParameter(6, "WidgetId", _widgetId);
		builder.AddComponentParameter(7, "VoterK", (int?)AppState.Voter.VoterK);
		builder.CloseComponent();
	};

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		HandleUtmParameters();
	}
	/// <summary>
	/// Returns an empty string when no form was looked up or the lookup returned null.
	/// </summary>
	private string? GetDonationPageName() => _donForm?.Title ?? "";

	private async Task<bool> SetFormID(SetFormIDRequest setFormIDRequest)
	{
		// Defaults are set first, so the banner still gets the culture's default form when year or
		// title is missing, the lookup returns null, or the forward URL has too few parts.
		_widgetId = DEFAULT_WIDGET_ID;
		_formId = DEFAULT_FORM_ID;

		if (!String.IsNullOrWhiteSpace(setFormIDRequest.Year) && !String.IsNullOrWhiteSpace(setFormIDRequest.Title))
		{
			GetCrmFormRequest getCrmFormRequest = new()
			{
				Title = setFormIDRequest.Title,
				Year = setFormIDRequest.Year,
				Edition = setFormIDRequest.Edition.SafeTrim(),
				FormType = CrmFormType.CrmDonationForm
			};

			_donForm = await ApiCrmFormService.QueryCrmFormAsync(getCrmFormRequest);

			if (_donForm != null)
			{
				if (string.IsNullOrWhiteSpace(_donForm.ForwardToUrl))
				{
					_widgetId = _donForm.WidgetID;
					_formId = _donForm.FormID;
				}
				else
				{
					// ForwardToUrl is read as "year/title[/edition]": "x/y" gives Year "x", Title
					// "y" and Edition "", while "x/y/z" gives Edition "z". With fewer than two
					// parts the defaults stay.
					var urlParts = _donForm.ForwardToUrl.Split('/');

					if (urlParts.Length >= 2)
					{
						setFormIDRequest.Year = urlParts[0];
						setFormIDRequest.Title = urlParts[1];
						setFormIDRequest.Edition = urlParts.Count() > 2 ? urlParts[2] : "";

						// The recursive call resets the defaults and repeats the lookup with the
						// forwarded values on the same request object, so _donForm ends up as the
						// last form queried, which is null if the forward target is not found.
						await SetFormID(setFormIDRequest);
					}
				}
			}
		}

		return true;
	}

	private void HandleUtmParameters()
	{
		// Missing query values become empty strings, so each of the four fields holds a string
		// rather than null before serialization.
		_utmParameters.utm_content = UtmContent ?? "";
		_utmParameters.utm_medium = UtmMedium ?? "";
		_utmParameters.utm_source = UtmSource ?? "";
		_utmParameters.utm_campaign = UtmCampaign ?? "";
		_acquisitionSource = _utmParameters.ToJson();
	}

	/// <summary>
	/// Each access builds a new instance from the current route parameters, so SetFormID's changes
	/// to the request never write back to Year, Title or Edition.
	/// </summary>
	private SetFormIDRequest _setFormIDRequest => new()
	{
		Year = Year,
		Title = Title,
		Edition = Edition,
	};

	private class SetFormIDRequest
	{
		public string? Year { get; set; }
		public string? Title { get; set; }
		public string? Edition { get; set; }
	}
}
