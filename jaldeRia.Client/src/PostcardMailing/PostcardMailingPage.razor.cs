/*
 * Renders a postcard landing page whose content is chosen by the first URL path segment, and opens
 * a modal postcard mailing dialog over it. OnInitializedAsync captures the UTM query values, then
 * fetches the page's creative and its localized text in parallel. While that runs, BuildRenderTree
 * shows a loading view, and if it fails, an error view. Otherwise it shows the creative banner and
 * premium HTML, followed by fixed act and donate banners. OnParametersSetAsync runs after
 * initialization, loads an optional mailing address from the route key and then opens the dialog
 * once unless a nopopup query value is supplied; missing creative or text sends the user to the
 * site root.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.DonateBanner;
using jaldeRia.Client.Components._Shared.GetInvolved;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using jaldeRia.Shared.Services.PostcardMailing;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using MudBlazor;
using System.Threading.Tasks;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Client.Components.PostcardMailing
{
    /// <summary>
    /// Localized labels and messages for the page's act banner and for the mailing dialog's fields
    /// and validation; an instance is fetched from the content service by this class's name and
    /// handed to the dialog as PageContents.
    /// </summary>
    public class PostcardMailingPageContents
    {
        /// <summary>
        /// Equals the class name, the same key the page passes as ComponentK when fetching these
        /// contents.
        /// </summary>
        public const string Id = nameof(PostcardMailingPageContents);
        public required string ActBannerHeading { get; init; }
        public required string ActBannerBlurb { get; init; }
        public required string FirstNameLabel { get; set; }
        public required string MissingFirstNameText { get; set; }
        public required string LastNameLabel { get; set; }
        public required string MissingLastNameText { get; set; }
        public required string EmailAddressLabel { get; set; }
        public required string MissingEmailAddressText { get; set; }
        public required string InvalidEmailAddressText { get; set; }
        public required string VotingStateLabel { get; set; }
        public required string MissingVotingStateText { get; set; }
        public required string NotFoundWithSuggestionEmailAddressText { get; set; }
        public required string NotFoundEmailAddressText { get; set; }
    }

    /// <summary>
    /// The first path segment of whichever route matched (postcard, Constitution or Engagement)
    /// becomes the page name sent to the creative lookup, and the optional integer after it is
    /// bound to PostCardMailingAddressK.
    /// </summary>
    [Route("/postcard")]
    [Route("/Constitution/{PostCardMailingAddressK:int?}")]
    [Route("/Engagement/{PostCardMailingAddressK:int?}")]
    public class PostcardMailingPage : IVG_ComponentBase
    {
        /// <summary>
        /// JSON of the UTM values, set early in OnInitializedAsync by HandleUtmParameters and
        /// passed to LogVisit as the acquisition source.
        /// </summary>
        private string _acquisitionSource = default!;

        [Parameter]
        public int? PostCardMailingAddressK { get; set; }

        /// <summary>
        /// Only whether this is null is checked: any supplied value keeps the dialog from opening.
        /// </summary>
        [SupplyParameterFromQuery(Name = "nopopup")]
        public string? NoPopup { get; set; }
        [SupplyParameterFromQuery(Name = "utm_campaign")]
        public string? UtmCampaign { get; set; }
        [SupplyParameterFromQuery(Name = "utm_medium")]
        public string? UtmMedium { get; set; }
        [SupplyParameterFromQuery(Name = "utm_source")]
        public string? UtmSource { get; set; }
        [SupplyParameterFromQuery(Name = "utm_content")]
        public string? UtmContent { get; set; }

        private readonly UTM_Parameters _utmParameters = new();
        private string _pageName = string.Empty;
        /// <summary>
        /// Either the page name alone or "pageName--&gt;creativePageName" when the creative
        /// returned belongs to a different page name; sent to LogVisit.
        /// </summary>
        private string _extraInformation = string.Empty;
        private PostcardCreativeRequest _request = default!;
        private PostcardMailingPageContents _pageContents = default!;
        private PostCardCreativeModel? _creative;
        private PostCardMailingAddressModel? _mailingAddressModel;

        /// <summary>
        /// Starts true so a render that happens while the fetches are still pending shows the
        /// loading view instead of reading unset fields.
        /// </summary>
        private bool _isInitiallyLoading = true;

        private bool _hasError = false;

        /// <summary>
        /// Guards ShowPopup so the dialog opens at most once per page instance, even though
        /// OnParametersSetAsync runs again whenever parameters change.
        /// </summary>
        private bool _popupShown;
        private bool _hasSubmitted;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "priveMex - Exclusive")));
            builder.CloseComponent();

            builder.OpenComponent<ErrorBoundary>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(page =>
            {
                // _creative and _pageContents are not yet loaded at this point, so nothing below
                // may render until the flag is cleared.
                if (_isInitiallyLoading)
                {
                    page.OpenComponent<DefaultLoadingView>(5);
                    page.AddComponentParameter(6, "Height", (int?)500);
                    page.CloseComponent();
                    return;
                }

                if (_hasError)
                {
                    page.OpenComponent<DefaultErrorView>(7);
                    page.AddComponentParameter(8, "Height", (int?)500);
                    page.AddComponentParameter(9, "Message", AppState.CommonPageContents.DefaultGenericErrorMessage);
                    page.CloseComponent();
                    return;
                }

                // Records the visit with the UTM JSON and the page-name information gathered
                // during initialization.
                page.OpenComponent<LogVisit>(10);
                page.AddComponentParameter(11, "WebPageK", WebPage.PostcardMailing);
                page.AddComponentParameter(12, "AcquisitionSource", _acquisitionSource);
                page.AddComponentParameter(13, "ExtraInformation", _extraInformation);
                page.CloseComponent();

                page.OpenComponent<MudStack>(14);
                page.AddComponentParameter(15, "Class", "mud-background-white");
                page.AddComponentParameter(16, "Spacing", 8);
                page.AddComponentParameter(17, "AlignItems", (AlignItems?)AlignItems.Center);
                page.AddAttribute(18, "ChildContent", (RenderFragment)(stack =>
                {
                    // Without a creative only the act and donate banners appear.
                    if (_creative != null)
                    {
                        stack.OpenElement(19, "div");
                        stack.AddAttribute(20, "style", "width: 100%");
                        stack.AddAttribute(21, "Class", "bg-color-white py-4");
                        stack.OpenComponent<PageHeadingBanner>(22);
                        stack.AddComponentParameter(23, "Title", _creative.PostCardLandingPage.PageHeading);
                        stack.AddComponentParameter(24, "Description", _creative.PostCardLandingPage.PageBlurb);
                        stack.CloseComponent();
                        stack.CloseElement();

                        stack.OpenElement(25, "div");
                        stack.AddAttribute(26, "style", "width: 75%");
                        stack.AddAttribute(27, "Class", "bg-color-white py-4");
                        // The premium's HTML is emitted as raw markup rather than encoded text.
                        stack.AddContent(28, _creative.PostCardLandingPage.PostCardPremium.Html.AsMarkupString());
                        stack.CloseElement();
                    }

                    stack.OpenElement(29, "div");
                    stack.AddAttribute(30, "style", "width: 100%");
                    stack.OpenComponent<ActBanner>(31);
                    stack.AddComponentParameter(32, "Title", _pageContents.ActBannerHeading);
                    stack.AddComponentParameter(33, "Blurb", _pageContents.ActBannerBlurb);
                    stack.AddComponentParameter(34, "WithFlag", true);
                    stack.AddComponentParameter(35, "CardsToDisplay", (IEnumerable<ActType>)new[] { ActType.Church, ActType.Neighborhood, ActType.Panelist, ActType.Pray });
                    stack.CloseComponent();
                    stack.CloseElement();

                    stack.OpenElement(36, "div");
                    stack.AddAttribute(37, "style", "width: 100%");
                    stack.OpenComponent<DonateBanner>(38);
                    stack.CloseComponent();
                    stack.CloseElement();
                }));
                page.CloseComponent();
            }));
            // Shown when rendering the child content throws; the exception is passed to the error
            // view.
            builder.AddAttribute(39, "ErrorContent", (RenderFragment<Exception>)(exception => error =>
            {
                error.OpenComponent<DefaultErrorView>(40);
                error.AddComponentParameter(41, "Height", (int?)500);
                error.AddComponentParameter(42, "Exception", exception);
                error.AddComponentParameter(43, "Message", "Error in Exclusive Event Page");
                error.CloseComponent();
            }));
            builder.CloseComponent();

            // Defines the blur10 class that ShowPopup uses as the dialog's background class.
            builder.AddMarkupContent(44, "<style>\r\n    .blur10 {\r\n        backdrop-filter: blur(10px);\r\n    }\r\n</style>");
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            Logger.LogEntryExit(this, LogLevel.Trace, nameof(OnInitializedAsync));

            HandleUtmParameters();

            var pageUri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);
            // For /Constitution/12 the segments are "/", "Constitution/", "12", so the trimmed
            // second segment gives "Constitution"; for /postcard it gives "postcard".
            _pageName = pageUri.Segments[1].TrimEnd('/');

            try
            {
                _isInitiallyLoading = true;

                _request = new PostcardCreativeRequest { PageName = _pageName };
                // Both requests are started before either is awaited, so they run concurrently.
                var creativeTask = GetCreative(_request);
                var contentTask = ApiContentService.GetContents<PostcardMailingPageContents>(new ContentRequest { ComponentK = nameof(PostcardMailingPageContents), CultureInfoK = AppState.MrCulture });

                await Task.WhenAll(creativeTask, contentTask);

                _creative = creativeTask.Result;
                _pageContents = contentTask.Result;

                // A null from either lookup means there is nothing to show, so the user is sent to
                // the root instead.
                if (_creative == null || _pageContents == null)
                {
                    NavigationManager.NavigateTo("/", forceLoad: false, replace: false);
                    return;
                }

                // The comparison ignores case: with page "engagement" and creative page
                // "Engagement" the result is "engagement"; with creative page "Constitution" it is
                // "engagement-->Constitution".
                _extraInformation = _creative.PageName.ToLower() == _pageName.ToLower() ? _pageName : $"{_pageName}-->{_creative.PageName}";
            }
            catch (Exception e)
            {
                // The finally block still clears the loading flag, so the next render shows the
                // error view.
                _hasError = true;
                Logger.LogError(e, "An error occurred during initial load of the page.");
            }
            finally
            {
                _isInitiallyLoading = false;
            }
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            try
            {
                // The route key is optional; without it the dialog receives a null mailing
                // address.
                if (PostCardMailingAddressK != null)
                {
                    var postcardMailingAddressTask = GetPostcardMailingAddress(new(){ PostCardMailingAddressK = PostCardMailingAddressK.Value});
                    await Task.WhenAll(postcardMailingAddressTask);
                    _mailingAddressModel = postcardMailingAddressTask.Result;
                }
                // Requests a render with the loaded data before the dialog is awaited, since
                // ShowPopup does not return until the dialog closes.
                await InvokeAsync(StateHasChanged);

                // Repeats the initialization check, because the navigation there does not stop
                // this lifecycle step from running.
                if (_creative is null || _pageContents is null)
                {
                    NavigationManager.NavigateTo("/", forceLoad: false, replace: false);
                    return;
                }

                if (NoPopup is null)
                {
                    await ShowPopup();
                }
            }
            catch (Exception e)
            {
                _hasError = true;
                Logger.LogError(e, "An error occurred during initial load of the page.");
            }
        }

        /// <summary>
        /// Logs the serialized request, then returns whatever the postcard mailing service gives
        /// back; GetPostcardMailingAddress below follows the same pattern.
        /// </summary>
        private async Task<PostCardCreativeModel> GetCreative(PostcardCreativeRequest request)
        {
            Logger.LogEntryExit(this, LogLevel.Information, nameof(GetCreative), request.ToJson());
            return await ApiPostcardMailingService.GetCreative(request);
        }

        private async Task<PostCardMailingAddressModel> GetPostcardMailingAddress(PostcardMailingAddressRequest request)
        {
            Logger.LogEntryExit(this, LogLevel.Information, nameof(GetPostcardMailingAddress), request.ToJson());
            return await ApiPostcardMailingService.GetPostcardMailingAddress(request);
        }

        /// <summary>
        /// Missing query values are stored as empty strings rather than null before the set is
        /// serialized.
        /// </summary>
        private void HandleUtmParameters()
        {
            _utmParameters.utm_content = UtmContent ?? "";
            _utmParameters.utm_medium = UtmMedium ?? "";
            _utmParameters.utm_source = UtmSource ?? "";
            _utmParameters.utm_campaign = UtmCampaign ?? "";

            _acquisitionSource = _utmParameters.ToJson();
        }

        private async Task ShowPopup()
        {
            if (_popupShown)
            {
                return;
            }

            _popupShown = true;

            // The dialog receives the contents, creative and optional mailing address loaded
            // earlier.
            DialogParameters<PostcardMailingPopup> parameters = new()
            {
                { x => x.PageContents, _pageContents },
                { x => x.PostCardCreative, _creative },
                { x => x.PostCardMailingAddress, _mailingAddressModel },
                { x => x.Light, true },
                { x => x.AutoFocus, true }
            };

            // With the close button, Escape key and backdrop click all disabled, the dialog can
            // only be closed from inside PostcardMailingPopup.
            var options = new DialogOptions() 
            { 
                CloseButton = false,
                CloseOnEscapeKey = false,
                MaxWidth = MaxWidth.ExtraLarge,
                BackdropClick = false,
                BackgroundClass = "blur10"
            };

            DialogResult blazorPromise;

            try
            {
                // Awaiting Result suspends this method until the dialog closes.
                blazorPromise = await DialogService.Show<PostcardMailingPopup>("", parameters, options).Result;
            }
            catch (Exception)
            {
                throw;
            }
            // A result that was not cancelled counts as a submission and triggers a re-render.
            if (blazorPromise.Canceled is false)
            {
                _hasSubmitted = true;
                await InvokeAsync(StateHasChanged);
            }
        }
    }
}
