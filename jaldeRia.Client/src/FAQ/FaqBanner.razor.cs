/*
 * Renders the FAQ banner: a debounced search field, a row of toggleable tag filter buttons, the
 * resulting FAQ list, pagination, and an overlay shown while results reload. On initialization it
 * fetches the tags, the first page of FAQs and the pagination labels at the same time. After that,
 * every search, tag click or page change edits the one shared _getFaqsRequest and reloads through
 * LoadNewFaqs. The _isInitiallyLoading, _hasError and _isRefreshing flags decide what
 * BuildRenderTree shows: a loading view, an error view, or the banner with or without the overlay.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.Pagination;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.FAQ;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Components.FAQ
{
    public class FaqBanner : IVG_ComponentBase
    {
        /// <summary>
        /// SVG path markup passed as the search field's adornment icon.
        /// </summary>
        private const string SearchIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27C15.41 12.59 16 11.11 16 9.5 16 5.91 13.09 3 9.5 3S3 5.91 3 9.5 5.91 16 9.5 16c1.61 0 3.09-.59 4.23-1.57l.27.28v.79l5 4.99L20.49 19l-4.99-5zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>";
        /// <summary>
        /// SVG path markup used as the start icon of tag buttons whose id is in the current filter.
        /// </summary>
        private const string CheckIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M9 16.17L4.83 12l-1.42 1.41L9 19 21 7l-1.41-1.41L9 16.17z\"/>";

        /// <summary>
        /// Supplies the localized label text for the search field.
        /// </summary>
        [CascadingParameter]
        private FaqPageContents _contents { get; set; }
        /// <summary>
        /// A tag to pre-select once the first load has finished; only positive values are acted on.
        /// </summary>
        [Parameter]
        public int? StartingFilterTagId { get; set; }

        /// <summary>
        /// Filled by the reference capture in RenderSearchField, so it is available only after the
        /// field has rendered; it is used to refocus the field after a search.
        /// </summary>
        public required MudBlazor.MudTextField<string> SearchInputRef { get; set; }
        
        //Model
        private IEnumerable<QuestionAnswerTagModel> _tags = new List<QuestionAnswerTagModel>();
        /// <summary>
        /// Its Results feed FaqsList and its NumPages feeds FaqPagination. When a load fails, it
        /// keeps its previous value.
        /// </summary>
        private PagedResults<QuestionAnswerModel> _pagedFaqs = new PagedResults<QuestionAnswerModel>();

        //Flags
        private bool _hasError = false;
        /// <summary>
        /// Set while OnInitializedAsync fetches data, and checked before _hasError, so the loading
        /// view takes precedence.
        /// </summary>
        private bool _isInitiallyLoading = false;
        /// <summary>
        /// True while LoadNewFaqs runs; it shows the overlay and disables the search field.
        /// </summary>
        private bool _isRefreshing = false;

        //GetFaqsRequest fields
        private PaginationContents? _paginationContents;
        /// <summary>
        /// The single request that search, tag and page handlers mutate before each reload; created
        /// in OnInitializedAsync.
        /// </summary>
        private GetFaqsRequest? _getFaqsRequest;
        /// <summary>
        /// Tracks the text as typed. The request's Search changes only when the debounce interval
        /// elapses.
        /// </summary>
        private string _search { get; set; } = null;
        /// <summary>
        /// Remembers the last StartingFilterTagId that was applied, so the same value is not
        /// toggled twice.
        /// </summary>
        private int? _appliedStartingFilterTagId;

        /// <summary>
        /// Builds a new request on every read, so it picks up the current culture and ClearCache
        /// setting at the moment of use.
        /// </summary>
        private ContentRequest _paginationContentRequest => new ContentRequest()
        {
            ComponentK = nameof(PaginationContents),
            CultureInfoK = AppState.MrCulture,
            ClearCache = AppStateProvider.ClearCache
        };

        /// <summary>
        /// Sequence numbers are hand-picked constants, and each must stay fixed for its call site
        /// so Blazor's diffing can match frames between renders. The ErrorBoundary catches
        /// exceptions thrown while rendering its child content and shows ErrorContent instead.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ErrorBoundary>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                if (_isInitiallyLoading)
                {
                    contentBuilder.OpenComponent<DefaultLoadingView>(2);
                    contentBuilder.AddComponentParameter(3, "Height", (int?)500);
                    contentBuilder.CloseComponent();
                    return;
                }
                if (_hasError)
                {
                    contentBuilder.OpenComponent<DefaultErrorView>(4);
                    contentBuilder.AddComponentParameter(5, "Height", (int?)500);
                    contentBuilder.AddComponentParameter(6, "Message", AppState.CommonPageContents.DefaultGenericErrorMessage);
                    contentBuilder.CloseComponent();
                    return;
                }
                RenderBanner(contentBuilder);
            }));
            // Shown only for exceptions caught by the boundary. Failed data loads set _hasError
            // and render the other error view.
            builder.AddAttribute(92, "ErrorContent", (RenderFragment<Exception>)(exception => errorBuilder =>
            {
                errorBuilder.OpenComponent<DefaultErrorView>(93);
                errorBuilder.AddComponentParameter(94, "Height", (int?)500);
                errorBuilder.AddComponentParameter(95, "Exception", exception);
                errorBuilder.AddComponentParameter(96, "Message", "Error in FAQ Banner");
                errorBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The outer div has position: relative, so the Absolute overlay at the end covers only
        /// this banner and not the whole page.
        /// </summary>
        private void RenderBanner(RenderTreeBuilder builder)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "pt-6");
            builder.AddAttribute(9, "style", "width: 100%; position: relative; margin: 0");

            builder.OpenComponent<MudContainer>(10);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(containerBuilder =>
            {
                containerBuilder.OpenComponent<MudGrid>(12);
                containerBuilder.AddComponentParameter(13, "Justify", Justify.Center);
                containerBuilder.AddComponentParameter(14, "Spacing", 2);
                containerBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(gridBuilder =>
                {
                    gridBuilder.OpenComponent<MudItem>(16);
                    gridBuilder.AddComponentParameter(17, "xs", 12);
                    gridBuilder.AddComponentParameter(18, "sm", 5);
                    gridBuilder.AddComponentParameter(19, "md", 5);
                    gridBuilder.AddComponentParameter(20, "Style", "min-width: 350px");
                    gridBuilder.AddComponentParameter(21, "Class", "px-4");
                    gridBuilder.AddAttribute(22, "ChildContent", (RenderFragment)RenderSearchField);
                    gridBuilder.CloseComponent();

                    gridBuilder.OpenComponent<MudItem>(40);
                    gridBuilder.AddComponentParameter(41, "xs", 12);
                    gridBuilder.AddComponentParameter(42, "sm", 10);
                    gridBuilder.AddComponentParameter(43, "md", 8);
                    gridBuilder.AddAttribute(44, "ChildContent", (RenderFragment)RenderTagButtons);
                    gridBuilder.CloseComponent();
                }));
                containerBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(70, "<br>");

            builder.OpenComponent<MudContainer>(71);
            builder.AddComponentParameter(72, "MaxWidth", MaxWidth.ExtraSmall);
            builder.AddAttribute(73, "ChildContent", (RenderFragment)(listBuilder =>
            {
                listBuilder.OpenComponent<FaqsList>(74);
                listBuilder.AddComponentParameter(75, "List", _pagedFaqs.Results);
                listBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // _getFaqsRequest.Page is what the pager shows as current. Handlers reset it to 1 on
            // search or tag changes, and the pager highlight follows.
            builder.OpenComponent<FaqPagination>(77);
            builder.AddComponentParameter(78, "CurrentPage", _getFaqsRequest.Page);
            builder.AddComponentParameter(79, "NumPages", _pagedFaqs.NumPages);
            builder.AddComponentParameter(80, "SelectedChanged", EventCallback.Factory.Create<int>(this, HandlePageChange));
            builder.AddComponentParameter(81, "NextButtonLabel", _paginationContents?.Next);
            builder.AddComponentParameter(82, "PreviousButtonLabel", _paginationContents?.Previous);
            builder.CloseComponent();

            // Visible only while _isRefreshing is true, so it appears only during reloads after
            // the first one.
            builder.OpenComponent<MudOverlay>(84);
            builder.AddComponentParameter(85, "Visible", _isRefreshing);
            builder.AddComponentParameter(86, "DarkBackground", true);
            builder.AddComponentParameter(87, "Absolute", true);
            builder.AddAttribute(88, "ChildContent", (RenderFragment)(overlayBuilder =>
            {
                overlayBuilder.OpenComponent<MudProgressCircular>(89);
                overlayBuilder.AddComponentParameter(90, "Color", Color.Secondary);
                overlayBuilder.AddComponentParameter(91, "Indeterminate", true);
                overlayBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Each keystroke updates _search through ValueChanged. Only after 800 ms without typing
        /// does OnDebounceIntervalElapsed run the query.
        /// </summary>
        private void RenderSearchField(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudTextField<string>>(23);
            builder.AddComponentParameter(24, "Label", _contents.SearchText);
            builder.AddComponentParameter(25, "Class", "flex-shrink");
            builder.AddComponentParameter(26, "MaxLength", 30);
            builder.AddComponentParameter(27, "Variant", Variant.Outlined);
            builder.AddComponentParameter(28, "Adornment", Adornment.End);
            builder.AddComponentParameter(29, "DebounceInterval", 800d);
            builder.AddComponentParameter(30, "AdornmentIcon", SearchIcon);
            builder.AddComponentParameter(31, "AdornmentColor", Color.Primary);
            // Limits each typed character to a letter, digit, underscore, dot or hyphen, and
            // MaxLength caps the input at 30 characters.
            builder.AddComponentParameter(32, "Mask", new RegexMask("[a-zA-Z0-9_.-]", null));
            // Disabling the field during a reload drops its focus, which is why
            // HandleDebouncedSearchChange calls FocusAsync afterwards.
            builder.AddComponentParameter(33, "Disabled", _isRefreshing);
            builder.AddComponentParameter(34, "Clearable", true);
            builder.AddComponentParameter(35, "OnDebounceIntervalElapsed", EventCallback.Factory.Create<string>(this, HandleDebouncedSearchChange));
            builder.AddComponentParameter(36, "Value", _search);
            builder.AddComponentParameter(37, "ValueChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => _search = value)));
            builder.AddComponentReferenceCapture(38, reference => SearchInputRef = (MudTextField<string>)reference);
            builder.CloseComponent();
        }

        /// <summary>
        /// Every tag reuses the same sequence numbers inside the loop. Each iteration's lambdas
        /// capture their own tag, so a click toggles that tag's id.
        /// </summary>
        private void RenderTagButtons(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudGrid>(45);
            builder.AddComponentParameter(46, "Class", "px-4");
            builder.AddComponentParameter(47, "Justify", Justify.Center);
            builder.AddAttribute(48, "ChildContent", (RenderFragment)(gridBuilder =>
            {
                foreach (var tag in _tags)
                {
                    gridBuilder.OpenComponent<MudItem>(49);
                    gridBuilder.AddAttribute(50, "ChildContent", (RenderFragment)(itemBuilder =>
                    {
                        itemBuilder.OpenComponent<MudButton>(51);
                        itemBuilder.AddComponentParameter(52, "Variant", Variant.Outlined);
                        itemBuilder.AddComponentParameter(53, "Color", Color.Secondary);
                        itemBuilder.AddComponentParameter(54, "Size", Size.Small);
                        itemBuilder.AddComponentParameter(55, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => HandleFilterSelection(tag.QuestionAnswerTagK))));
                        // A selected tag gets "px-3 py-1 active" placed in front of the base
                        // classes; an unselected tag gets the base classes alone.
                        itemBuilder.AddComponentParameter(56, "Class", CalculateButtonClass("rounded-lg px-3 py-1", tag.QuestionAnswerTagK));
                        itemBuilder.AddComponentParameter(57, "StartIcon", ShowIcon(tag.QuestionAnswerTagK) ? CheckIcon : null);
                        itemBuilder.AddAttribute(58, "ChildContent", (RenderFragment)(buttonBuilder =>
                        {
                            buttonBuilder.OpenElement(59, "div");
                            buttonBuilder.AddAttribute(60, "class", "d-flex justify-center align-center gap-2");

                            buttonBuilder.OpenComponent<MudIcon>(61);
                            // Selected tags show their icon in Secondary and unselected ones in
                            // Error.
                            buttonBuilder.AddComponentParameter(62, "Color", ShowIcon(tag.QuestionAnswerTagK) ? Color.Secondary : Color.Error);
                            buttonBuilder.AddComponentParameter(63, "Icon", IVG_Icons.ConvertFromBase64ToSvg(tag.IconURL));
                            buttonBuilder.AddComponentParameter(64, "Style", "width:23px; height:23px;");
                            buttonBuilder.CloseComponent();

                            buttonBuilder.OpenElement(66, "span");
                            buttonBuilder.AddAttribute(67, "style", "font-size: 15px; line-height: 1");
                            // The culture is compared case-insensitively with en-US and es-US to
                            // choose the label text. Any other culture leaves the span empty.
                            if (AppState.MrCulture.ToLower() == "en-US".ToLower())
                            {
                                buttonBuilder.AddContent(68, tag.EnglishText);
                            }
                            else if (AppState.MrCulture.ToLower() == "es-US".ToLower())
                            {
                                buttonBuilder.AddContent(69, tag.SpanishText);
                            }
                            buttonBuilder.CloseElement();

                            buttonBuilder.CloseElement();
                        }));
                        itemBuilder.CloseComponent();
                    }));
                    gridBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The request is built before _isInitiallyLoading is set, because RenderBanner reads its
        /// Page once loading ends.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            _getFaqsRequest = new GetFaqsRequest()
            {
                CultureInfoK = AppState.MrCulture,
                ClearCache = AppStateProvider.ClearCache
            };

            using (Logger.LogEntryExit(this, LogLevel.Trace, nameof(OnInitializedAsync), parameters: [_getFaqsRequest]))
            {
                _isInitiallyLoading = true;
                try
                {
                    var tagsRequest = new GetFaqTagsRequest
                    {
                        ClearCache = AppStateProvider.ClearCache
                    };

                    var tagsTask = ApiFaqsService.GetFilterableTags(tagsRequest);
                    var faqsTask = ApiFaqsService.QueryFaqs(_getFaqsRequest);
                    var paginationContentTask = ApiContentService.GetContents<PaginationContents>(_paginationContentRequest); 

                    // WhenAll throws if any of the three calls fails. The results are assigned
                    // only afterwards, so a failure leaves all three fields at their defaults and
                    // sets _hasError.
                    await Task.WhenAll(tagsTask, faqsTask, paginationContentTask);

                    // Reading Result here does not block, because WhenAll has already completed
                    // every task successfully.
                    _tags = tagsTask.Result;
                    _pagedFaqs = faqsTask.Result;
                    _paginationContents = paginationContentTask.Result;
                }
                catch (Exception ex)
                {
                    _hasError = true;
                    Logger.LogError(ex, "An error occurred during initial load of articles");
                }
                // Cleared whether or not loading succeeded, so the next render shows either the
                // banner or the error view.
                _isInitiallyLoading = false;
            }
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Only a positive tag id is applied, and only once for each value given: a later
            // parameter set (a parent re-rendering) would otherwise toggle it off again. Nor is it
            // applied while the first load runs, whose results would then replace the filtered
            // ones; the parameter set that follows that load applies it. The selection goes
            // through the same toggle path as a button click.
            if (!_isInitiallyLoading && StartingFilterTagId.HasValue && StartingFilterTagId > 0 && StartingFilterTagId != _appliedStartingFilterTagId)
            {
                // Recorded before the await, so a parameter set arriving while the reload is in
                // progress sees this id as already applied.
                _appliedStartingFilterTagId = StartingFilterTagId;
                await HandleFilterSelection(StartingFilterTagId.Value);
            }
        }

        /// <summary>
        /// The first StateHasChanged renders the overlay and the disabled search field before the
        /// query is awaited. The second renders the new results, or the error view if the query
        /// failed. On failure _pagedFaqs keeps its old value.
        /// </summary>
        private async Task LoadNewFaqs()
        {
            using (Logger.LogEntryExit(this, LogLevel.Trace, nameof(LoadNewFaqs), parameters: [_getFaqsRequest]))
            {
                _isRefreshing = true;
                StateHasChanged();
                try
                {
                    _pagedFaqs = await ApiFaqsService.QueryFaqs(_getFaqsRequest);
                }
                catch (Exception ex)
                {
                    _hasError = true;
                    Logger.LogError(ex, "An error occurred while trying to load new articles");
                }
                _isRefreshing = false;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Keeps the current search and tag filters and changes only the page number; wired to
        /// FaqPagination's SelectedChanged.
        /// </summary>
        public async void HandlePageChange(int newPage)
        {
            _getFaqsRequest.Page = newPage;
            await LoadNewFaqs();
            StateHasChanged();
        }

        private async Task HandleFilterSelection(int selectedTagId)
        {
            // Reset to the first page whenever the tag selection changes
            _getFaqsRequest.Page = 1;
            // Toggles the id. For example, with TagKs {3}, clicking tag 5 gives {3, 5}, and
            // clicking 3 then gives {5}. Where and Append return lazy sequences, so each toggle
            // wraps the previous sequence rather than building a new list.
            _getFaqsRequest.TagKs = _getFaqsRequest.TagKs.Contains(selectedTagId) ? _getFaqsRequest.TagKs.Where(t => t != selectedTagId) : _getFaqsRequest.TagKs.Append(selectedTagId);
            await LoadNewFaqs();
            StateHasChanged();
        }

        /// <summary>
        /// A new search replaces any tag selection and starts from page 1. A later tag click keeps
        /// this Search value, so tags then filter within the search results.
        /// </summary>
        private async Task HandleDebouncedSearchChange(string newSearch)
        {
            _getFaqsRequest.TagKs = new List<int>(); // Reset filter tag(s) selection
            _getFaqsRequest.Page = 1;
            _getFaqsRequest.Search = newSearch;
            await LoadNewFaqs();
            await SearchInputRef.FocusAsync();
            StateHasChanged();
        }

        /// <summary>
        /// Membership in TagKs is the only selection state, so button classes always follow the
        /// request that was last sent.
        /// </summary>
        private string CalculateButtonClass(string classes, int tagId)
        {
            return _getFaqsRequest.TagKs.Contains(tagId) ? $"px-3 py-1 active {classes}" : classes;
        }

        /// <summary>
        /// True exactly when the tag's id is currently in the request's TagKs; drives both the
        /// check icon and the icon colour.
        /// </summary>
        private bool ShowIcon(int tagId)
        {
            return _getFaqsRequest.TagKs.Contains(tagId) ? true : false;
        }
    }
}
