using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.IssueArticle;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Client.Components.Issues;

public partial class IssuesArticleSection : IVG_ComponentBase
{
    [Parameter]
    public required int articleK { get; set; }

    [Parameter]
    public required IssueArticlePageContents PageContents { get; set; }

    private IEnumerable<IssueArticleModel>?    _articles       = new List<IssueArticleModel>();
    private IEnumerable<(int articleK, string articleTitle)>? _articleOptions = new List<(int articleK, string articleTitle)>();

    private IssueArticleModel?         _selectedArticle;
    private IssueArticleLanguageModel? _currentLanguage;


    /// <summary>
    /// Expression-bodied, so every read builds a new request. LoadArticles keeps one instance in a
    /// local so the ClearCache flag it sets reaches the call that uses it.
    /// </summary>
    private GetIssueArticleRequest _getRequest => new();


    /// <summary>
    /// Starts at -1 so the first OnParametersSetAsync does not return early, unless articleK itself
    /// is -1.
    /// </summary>
    private int _key = -1;

    private bool _hasError;
    private bool _isInitiallyLoading;
    private bool _isRefreshing;

    protected override async Task OnInitializedAsync()
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, args: _getRequest);

        await LoadArticles();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Parent re-renders that pass the same key keep the current selection and skip another
        // load.
        if (_key == articleK)
        {
            return;
        }

        _key = articleK;

        // This only loads again when nothing is held yet, for example after a load that failed or
        // came back empty.
        if (_articles is null || !_articles.Any())
        {
            await LoadArticles();
        }

        if (_articles is null || !_articles.Any())
        {
            return;
        }


        // An unknown key falls back to the first article, so the page still shows something.
        _selectedArticle = _articles.FirstOrDefault(a => a.IssueArticleK == this.articleK) ?? _articles.First();


        // The culture check ignores case. Any culture other than es-US gets the English text.
        if (this.AppState.MrCulture.ToLower() == "es-US".ToLower())
        {
            _currentLanguage = _selectedArticle.SpanishLanguage;
        }
        else
        {
            _currentLanguage = _selectedArticle.EnglishLanguage;
        }


        // Each option takes the title in the current culture (ignoring case), else the English one.
        _articleOptions = _articles.Select(a => (a.IssueArticleK, (a.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == AppState.MrCulture.ToLower()) ?? a.EnglishLanguage).TranslationTitleData.Value));
    }

    /// <summary>
    /// Loads all articles from the db at one (instead of loading each separately by ID) for two purposes :
    /// 1) To allow navigation of Issue Articles with Prev/Next buttons without db calls
    /// 2) Get 'static' content from the db for the page rendering (used for localization)
    /// </summary>
    private async Task LoadArticles()
    {
        // The flag is cleared after the catch, so the loading view ends even when the load fails.
        _isInitiallyLoading = true;

        try
        {
            var request = _getRequest;
            request.ClearCache = this.AppStateProvider.ClearCache;

            _articles = await this.ApiIssueArticleService.GetIssueArticlesAsync(request);
        }
        catch (Exception e)
        {
            _hasError = true;
            Logger.LogError(e, "An error occurred during the loading articles");
        }

        _isInitiallyLoading = false;
    }
}
