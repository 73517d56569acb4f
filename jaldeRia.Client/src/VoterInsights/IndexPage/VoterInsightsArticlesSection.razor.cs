/*
 * Loads the article tags, the first page of articles and the pager labels together on first init.
 * After that, a single request object holds all filter state: tag clicks, search input and page
 * changes each change it and then call LoadNewArticles, which queries again and swaps in the new
 * page. Flags for initial loading, first-load error, refresh error and refreshing decide what the
 * hand-built render tree shows. The search field reference is captured during rendering and read
 * back by the search handlers, which can only fire from that rendered field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.Pagination;
using jaldeRia.Shared.Services;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.VoterInsights;
using jaldeRia.Shared.Utilities;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using LazyCache;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterInsights.IndexPage;

/// <summary>
/// Component for the searchable, paginated article list. Render precedence: the initial-load view
/// wins over the error view, which wins over the list, so a failed first load shows only the error
/// view once loading ends. A failed refresh shows the error view in place of the list only, so the
/// search, tags and pager stay to try again.
/// </summary>
public class VoterInsightsArticlesSection : IVG_ComponentBase
{
    /// <summary>
    /// Set only by the initial load and never cleared here, so once set the error view replaces the
    /// whole section for the life of the component.
    /// </summary>
    private bool _hasError = false;
    /// <summary>
    /// Set by a failed refresh and cleared by the next successful one.
    /// </summary>
    private bool _hasRefreshError = false;
    private bool _isInitiallyLoading = false;
    /// <summary>
    /// True while LoadNewArticles runs. It disables the search field and makes the overlay spinner
    /// visible.
    /// </summary>
    private bool _isRefreshing = false;
    /// <summary>
    /// Used both as the id on the article container and as the argument to the scrollToTarget JS
    /// call, so the two always match.
    /// </summary>
    private string _pageChangeScrollTarget = "paginationChangeScrollTarget";
    
    [Parameter]
    public required string ReadMoreLinkText { get; set; }
    [Parameter]
    public required string SearchText { get; set; }
    
    private List<ArticleTagModel> _articleTags = [];
    /// <summary>
    /// Starts as an empty page so the list and pager have something to bind to before, or without,
    /// a successful load.
    /// </summary>
    private PagedResults<ArticleLiteModel> _pagedArticles = new();
    /// <summary>
    /// Stays null if the first load fails, and the pager labels are then passed as null through the
    /// null-conditional reads.
    /// </summary>
    private PaginationContents? _paginationContents;

    /// <summary>
    /// Created in OnInitializedAsync. Every handler changes this one instance and the pager reads
    /// its Page, so it is the only record of the current search, tags and page.
    /// </summary>
    private GetVoterInsightsRequest _getVoterInsightsRequest = default!;
    /// <summary>
    /// Built fresh on each read, so it carries whatever AppState culture is current at the time of
    /// the call.
    /// </summary>
    private ContentRequest _paginationContentRequest => new()
    {
        ComponentK = nameof(PaginationContents),
        CultureInfoK = AppState.MrCulture
    };
    
    /// <summary>
    /// Starts the three requests at once and awaits them together. If any one throws, none of the
    /// three results are assigned and _hasError hides the whole section.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, nameof(OnInitializedAsync), _getVoterInsightsRequest);
        _getVoterInsightsRequest = new GetVoterInsightsRequest()
        {
            CultureInfoK = AppState.MrCulture
        };
        // Set before any await so the first render shows the loading view rather than an empty
        // list.
        _isInitiallyLoading = true;

        try
        {
            var tagsTask = ApiVoterInsightsService.GetArticleFilterableTags(new GetArticleTagsRequest());
            var voterDataPointsTask = ApiVoterInsightsService.QueryArticles(_getVoterInsightsRequest);
            var paginationContentTask = ApiContentService.GetContents<PaginationContents>(_paginationContentRequest);
            await Task.WhenAll(tagsTask,
                voterDataPointsTask,
                paginationContentTask);
            // Reading Result here does not block, because WhenAll has already completed all three
            // tasks. The tags are copied into a list.
            _articleTags = [.. tagsTask.Result];
            _pagedArticles = voterDataPointsTask.Result;
            _paginationContents = paginationContentTask.Result;
        }
        catch (Exception e)
        {
            _hasError = true;
            Logger.LogError(e, "An error occurred during initial load of articles");
        }

        // Placed after the catch so loading ends on success and failure alike. Blazor re-renders
        // once this lifecycle method completes.
        _isInitiallyLoading = false;
    }
    
    /// <summary>
    /// Queries again with the current request and replaces the shown page. The first
    /// StateHasChanged pushes the overlay and the disabled search field to screen before the await,
    /// and the second removes them. On failure the previous page stays in _pagedArticles but is
    /// hidden by the refresh error view.
    /// </summary>
    private async Task LoadNewArticles()
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, nameof(LoadNewArticles), _getVoterInsightsRequest);
        _isRefreshing = true;
        StateHasChanged();
        try
        {
            // Featured articles are requested only when the tag keys include -1. For example, tags
            // {3, -1} give IncludeFeatured true and {3} gives false.
            _getVoterInsightsRequest.IncludeFeatured = _getVoterInsightsRequest.ArticleTagKs.Any(x => x == -1);
            _pagedArticles = await ApiVoterInsightsService.QueryArticles(_getVoterInsightsRequest);
            _hasRefreshError = false;
        }
        catch (Exception e)
        {
            _hasRefreshError = true;
            Logger.LogError(e, "An error occurred while trying to load new articles");
        }
        _isRefreshing = false;
        StateHasChanged();
    }

    /// <summary>
    /// Toggles a tag: a selected tag is removed, otherwise it is appended. For example, tags {2}
    /// plus a click on 5 give {2, 5}, and a later click on 2 gives {5}. The page goes back to 1
    /// because the filtered result may have fewer pages than the current page number.
    /// </summary>
    private async Task HandleFilterSelection(int selectedTagId)
    {
        _getVoterInsightsRequest.Page = 1; // Reset page Number
        _getVoterInsightsRequest.ArticleTagKs = _getVoterInsightsRequest.ArticleTagKs.Contains(selectedTagId)
            ? _getVoterInsightsRequest.ArticleTagKs.Where(t => t != selectedTagId)
            : _getVoterInsightsRequest.ArticleTagKs.Append(selectedTagId);
        await LoadNewArticles();
        StateHasChanged();
    }
    
    /// <summary>
    /// The adornment click searches with the last captured text, and null becomes an empty string.
    /// </summary>
    private async Task HandleSearchClick(MouseEventArgs arg)
    {
        await HandleNewSearch(_search ?? "");
    }
    
    /// <summary>
    /// Goes back to page 1, stores the search text and reloads. Focus is then returned to the
    /// search field, which was disabled during the refresh.
    /// </summary>
    private async Task HandleNewSearch(string newSearch)
    {
        _getVoterInsightsRequest.Page = 1; // Reset page Number
        _getVoterInsightsRequest.Search = newSearch;
        await LoadNewArticles();
        await searchInputRef.FocusAsync();
        StateHasChanged();
    }
    
    /// <summary>
    /// Loads the chosen page, then calls the scrollToTarget JS function with the article
    /// container's id so the new page comes into view.
    /// </summary>
    public async void HandlePageChange(int newPage)
    {
        _getVoterInsightsRequest.Page = newPage;
        await LoadNewArticles();
        await JsRuntime!.InvokeAsync<string>("scrollToTarget", _pageChangeScrollTarget);
        StateHasChanged();
    }
    
    /// <summary>
    /// Prefixes "active " for selected tags. For example, tag 4 selected with "rounded-lg" gives
    /// "active rounded-lg", and an unselected tag keeps "rounded-lg".
    /// </summary>
    private string CalculateButtonClass(string classes, int articleTagId)
    {
        if (!_getVoterInsightsRequest.ArticleTagKs.Contains(articleTagId)) return classes;
        return "active " + classes;
    }

    /// <summary>
    /// Selected tags get the check icon, unselected ones get none.
    /// </summary>
    private bool ShowIcon(int articleTagId)
    {
        return _getVoterInsightsRequest.ArticleTagKs.Contains(articleTagId);
    }
    
    /// <summary>
    /// Runs on the field's ValueChanged, which the field delays by its 800 ms DebounceInterval. It
    /// reads the text from the field reference rather than a callback argument, then starts a new
    /// search.
    /// </summary>
    private Task HandleSearchChange()
    {
        _search = searchInputRef.Text;
        StateHasChanged();
        return HandleNewSearch(_search ?? "");
    }

    /// <summary>
    /// The tree is built by hand. Each call site has a fixed sequence number so the renderer can
    /// match frames between renders. The child content shows only the loading view, only the error
    /// view, or the full search, tags, list, pager and overlay.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        const string searchIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27C15.41 12.59 16 11.11 16 9.5 16 5.91 13.09 3 9.5 3S3 5.91 3 9.5 5.91 16 9.5 16c1.61 0 3.09-.59 4.23-1.57l.27.28v.79l5 4.99L20.49 19l-4.99-5zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>";
        const string checkIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M9 16.17L4.83 12l-1.42 1.41L9 19 21 7l-1.41-1.41L9 16.17z\"/>";

        builder.OpenComponent<ErrorBoundary>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
        {
            if (_isInitiallyLoading)
            {
                content.OpenComponent<DefaultLoadingView>(2);
                content.AddComponentParameter(3, "Height", (int?)500);
                content.CloseComponent();
                return;
            }

            if (_hasError)
            {
                content.OpenComponent<DefaultErrorView>(4);
                content.AddComponentParameter(5, "Height", (int?)500);
                content.CloseComponent();
                return;
            }

            // The relative positioning on this wrapper lets the Absolute overlay at its end cover
            // just this section.
            content.OpenElement(6, "div");
            content.AddAttribute(7, "class", "pt-6");
            content.AddAttribute(8, "style", "width: 100%; position: relative; margin: 0");

            content.OpenComponent<MudContainer>(9);
            content.AddAttribute(10, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<MudGrid>(11);
                container.AddComponentParameter(12, "Justify", Justify.Center);
                container.AddComponentParameter(13, "Spacing", 2);
                container.AddAttribute(14, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(15);
                    grid.AddComponentParameter(16, "xs", 12);
                    grid.AddComponentParameter(17, "sm", 5);
                    grid.AddComponentParameter(18, "md", 5);
                    grid.AddComponentParameter(19, "Style", "min-width: 350px");
                    grid.AddComponentParameter(20, "Class", "px-4");
                    grid.AddAttribute(21, "ChildContent", (RenderFragment)(searchItem =>
                    {
                        searchItem.OpenComponent<MudTextField<string>>(22);
                        searchItem.AddComponentParameter(23, "Label", SearchText);
                        searchItem.AddComponentParameter(24, "Class", "flex-shrink");
                        searchItem.AddComponentParameter(25, "MaxLength", 30);
                        searchItem.AddComponentParameter(26, "DebounceInterval", 800d);
                        searchItem.AddComponentParameter(27, "OnAdornmentClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchClick));
                        searchItem.AddComponentParameter(28, "Variant", Variant.Outlined);
                        searchItem.AddComponentParameter(29, "Adornment", Adornment.End);
                        searchItem.AddComponentParameter(30, "AdornmentIcon", searchIcon);
                        searchItem.AddComponentParameter(31, "AdornmentColor", Color.Primary);
                        // Disabled while refreshing, so new input cannot start a second query
                        // mid-request.
                        searchItem.AddComponentParameter(32, "Disabled", _isRefreshing);
                        searchItem.AddComponentParameter(33, "Clearable", true);
                        searchItem.AddComponentParameter(34, "Immediate", true);
                        searchItem.AddComponentParameter(35, "ValueChanged", EventCallback.Factory.Create<string>(this, HandleSearchChange));
                        // Captures the field so HandleSearchChange can read its Text and
                        // HandleNewSearch can focus it.
                        searchItem.AddComponentReferenceCapture(36, value => searchInputRef = (MudTextField<string>)value);
                        searchItem.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(38);
                    grid.AddComponentParameter(39, "xs", 12);
                    grid.AddComponentParameter(40, "sm", 10);
                    grid.AddComponentParameter(41, "md", 8);
                    grid.AddAttribute(42, "ChildContent", (RenderFragment)(tagsItem =>
                    {
                        tagsItem.OpenComponent<MudGrid>(43);
                        tagsItem.AddComponentParameter(44, "Class", "px-4");
                        tagsItem.AddComponentParameter(45, "Justify", Justify.Center);
                        tagsItem.AddAttribute(46, "ChildContent", (RenderFragment)(tags =>
                        {
                            // Iterates over an empty list when the initial load failed or returned
                            // no tags, so no buttons render.
                            foreach (var articleTag in _articleTags)
                            {
                                // The culture is compared without regard to case. Only es-US shows
                                // the Spanish text; every other culture shows the English text.
                                var display = AppState.MrCulture.ToLower() == "es-US".ToLower()
                                    ? articleTag.SpanishText
                                    : articleTag.EnglishText;

                                tags.OpenComponent<MudItem>(47);
                                tags.AddAttribute(48, "ChildContent", (RenderFragment)(tagItem =>
                                {
                                    tagItem.OpenComponent<MudButton>(49);
                                    tagItem.AddComponentParameter(50, "Variant", Variant.Outlined);
                                    tagItem.AddComponentParameter(51, "Color", Color.Secondary);
                                    tagItem.AddComponentParameter(52, "Size", Size.Small);
                                    // The lambda captures this iteration's articleTag, so each
                                    // button toggles its own tag key.
                                    tagItem.AddComponentParameter(53, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleFilterSelection(articleTag.ArticleTagK)));
                                    tagItem.AddComponentParameter(54, "Class", CalculateButtonClass("rounded-lg", articleTag.ArticleTagK));
                                    tagItem.AddComponentParameter(55, "StartIcon", ShowIcon(articleTag.ArticleTagK) ? checkIcon : null);
                                    tagItem.AddAttribute(56, "ChildContent", (RenderFragment)(label => label.AddContent(57, display)));
                                    tagItem.CloseComponent();
                                }));
                                tags.CloseComponent();
                            }
                        }));
                        tagsItem.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                container.CloseComponent();
            }));
            content.CloseComponent();

            content.AddMarkupContent(58, "<br>");

            content.OpenComponent<MudContainer>(59);
            content.AddComponentParameter(60, "MaxWidth", MaxWidth.Large);
            // Sets the id that HandlePageChange scrolls to after a page change.
            content.AddComponentParameter(61, "UserAttributes", new Dictionary<string, object> { ["id"] = _pageChangeScrollTarget });
            content.AddAttribute(62, "ChildContent", (RenderFragment)(articles =>
            {
                if (_hasRefreshError)
                {
                    articles.OpenComponent<DefaultErrorView>(88);
                    articles.AddComponentParameter(89, "Height", (int?)500);
                    articles.CloseComponent();
                    return;
                }

                articles.OpenComponent<ArticlesList>(63);
                // Shows the Results of the current page only. On a refresh failure this branch is
                // skipped, and the error view appears inside this container instead.
                articles.AddComponentParameter(64, "Articles", _pagedArticles.Results);
                articles.AddComponentParameter(65, "LinkText", ReadMoreLinkText);
                articles.CloseComponent();
            }));
            content.CloseComponent();

            content.OpenComponent<Pagination>(67);
            // The pager reads the page from the shared request, so it reflects the reset to page 1
            // made by search and tag changes.
            content.AddComponentParameter(68, "CurrentPage", _getVoterInsightsRequest.Page);
            content.AddComponentParameter(69, "NumPages", _pagedArticles.NumPages);
            content.AddComponentParameter(70, "SelectedChanged", EventCallback.Factory.Create<int>(this, HandlePageChange));
            content.AddComponentParameter(71, "NextButtonLabel", _paginationContents?.Next);
            content.AddComponentParameter(72, "PreviousButtonLabel", _paginationContents?.Previous);
            content.AddComponentParameter(73, "ContainerClass", "mt-8");
            content.CloseComponent();

            // Covers the section while refreshing. Its Absolute positioning depends on the
            // relative wrapper div opened above.
            content.OpenComponent<MudOverlay>(75);
            content.AddComponentParameter(76, "Visible", _isRefreshing);
            content.AddComponentParameter(77, "DarkBackground", true);
            content.AddComponentParameter(78, "Absolute", true);
            content.AddAttribute(79, "ChildContent", (RenderFragment)(overlay =>
            {
                overlay.OpenComponent<MudProgressCircular>(80);
                overlay.AddComponentParameter(81, "Color", Color.Secondary);
                overlay.AddComponentParameter(82, "Indeterminate", true);
                overlay.CloseComponent();
            }));
            content.CloseComponent();

            content.CloseElement();
        }));
        // Only exceptions thrown while rendering child content reach this. Load failures are
        // caught above and set _hasError or _hasRefreshError instead.
        builder.AddAttribute(83, "ErrorContent", (RenderFragment<Exception>)(error => errorContent =>
        {
            errorContent.OpenComponent<DefaultErrorView>(84);
            errorContent.AddComponentParameter(85, "Height", (int?)500);
            errorContent.AddComponentParameter(86, "Exception", error);
            errorContent.AddComponentParameter(87, "Message", "Error display Insights and Articles");
            errorContent.CloseComponent();
        }));
        builder.CloseComponent();
    }
    
    #region Resources
    public string? _search { get; set; }
    public required MudTextField<string> searchInputRef { get; set; }
    #endregion
}
