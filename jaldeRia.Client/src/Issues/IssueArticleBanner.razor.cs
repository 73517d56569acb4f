/*
 * Renders an issue article's banner: a title, a collapsible body section and a party-platform
 * comparison, all drawn from one language variant of the article. OnParametersSetAsync picks that
 * variant (Spanish when the app culture is es-US, English otherwise) and caches it in
 * _currentLanguage. The choice is keyed on the article's IssueArticleK, so it is only redone when
 * that key changes. BuildRenderTree composes RenderTitle, RenderExpansionPanel and RenderPlatforms
 * in that order, and renders nothing until a variant with a title is available. The Read more/less
 * button in the platforms section flips _isExpanded through ToggleExpansion, and collapsing also
 * scrolls back to the title icon through JS interop.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using IVG.Data.Libs.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.Issues;

public class IssueArticleBanner
    : IVG_ComponentBase
{
    #region Parameters
    /// <summary>
    /// Supplies the shared heading, subtitle and party platform title strings; the article-specific
    /// text comes from Article's language variants instead.
    /// </summary>
    [Parameter]
    public required IssueArticlePageContents PageContents { get; set; }

    [Parameter]
    public required IVG.Data.Models.VG.IssueArticleModel Article { get; set; }
    #endregion

    #region Fields

    /// <summary>
    /// Serves both as the DOM id of the title image and as the argument to scrollToTarget, so the
    /// scroll target and the rendered element stay in step through this one field.
    /// </summary>
    string _iconId = "IssueIcon";

    /// <summary>
    /// Holds the IssueArticleK last processed; starting at -1 makes the first parameter set always
    /// select a language, provided no article uses -1 as its key.
    /// </summary>
    private int _key = -1;

    #endregion
    #region Properties

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // While the key is unchanged, neither a new Article instance nor a change of
        // AppState.MrCulture is picked up; the cached variant stays as it was.
        if (this._key == Article.IssueArticleK)
        {
            return;
        }

        this._key = Article.IssueArticleK;
        // Both sides are lowercased, so "ES-us" or "es-us" select Spanish too; any other culture,
        // including plain "es", falls back to English.
        if (AppState.MrCulture.ToLower() == "es-US".ToLower())
        {
            this._currentLanguage = Article.SpanishLanguage;
        }
        else
        {
            this._currentLanguage = Article.EnglishLanguage;
        }
    }

    #region Methods

    /// <summary>
    /// Wired to the button in RenderPlatforms; flips the one flag that drives both the panel's
    /// Expanded parameter and the button label.
    /// </summary>
    private async Task ToggleExpansion()
    {
        this._isExpanded = !this._isExpanded;
        // Requests a re-render so the panel and the Read more/less label pick up the new value.
        this.StateHasChanged();
        // Only on collapse: the page is scrolled to the title icon, which is rendered before the
        // panel that just shrank; the string returned by the interop call is discarded.
        if (!this._isExpanded)
        {
            await JsRuntime.InvokeAsync<string>("scrollToTarget", _iconId);
        }
    }
    #endregion
    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // _currentLanguage stays null until OnParametersSetAsync has chosen a variant; until then,
        // or when the title value fails the IsNullOrEmpty check, nothing is rendered at all,
        // including the toggle button.
        if (_currentLanguage == null || _currentLanguage.TranslationTitleData.Value.IsNullOrEmpty())
        {
            return;
        }

        builder.OpenComponent<MudContainer>(0);
        builder.AddComponentParameter(1, "MaxWidth", MaxWidth.ExtraLarge);
        builder.AddComponentParameter(2, "Class", "issue-article-banner");
        // The three sections render inside one ChildContent fragment in fixed order; the markup
        // strings only add whitespace between them.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            RenderTitle(content);
            content.AddMarkupContent(4, "\r\n\r\n    ");
            RenderExpansionPanel(content);
            content.AddMarkupContent(5, "\r\n    ");
            RenderPlatforms(content);
        }));
        builder.CloseComponent();
    }

    private void RenderTitle(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(2, "Spacing", 6);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<MudImage>(4);
            stack.AddComponentParameter(5, "Src", Article.IconURL);
            // ToggleExpansion passes this same _iconId to scrollToTarget, so this attribute is
            // what the scroll-on-collapse relies on.
            stack.AddComponentParameter(6, "UserAttributes", new Dictionary<string, object> { ["id"] = _iconId });
            stack.CloseComponent();
            stack.AddMarkupContent(7, "\r\n\r\n        ");
            stack.OpenComponent<MudText>(8);
            stack.AddComponentParameter(9, "Typo", Typo.h1);
            stack.AddComponentParameter(10, "Align", Align.Center);
            stack.AddAttribute(11, "ChildContent", (RenderFragment)(text =>
            {
                // The heading joins the shared Understanding text, a space, and the selected
                // variant's title.
                text.AddContent(12, PageContents.Understanding.AsMarkupString());
                text.AddContent(13, " ");
                text.AddContent(14, _currentLanguage.TranslationTitleData.Value.AsMarkupString());
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderExpansionPanel(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "custom-expand-panel panel-with-preview slow-collapse");
        builder.OpenComponent<MudExpansionPanels>(2);
        builder.AddComponentParameter(3, "Elevation", 0);
        builder.AddComponentParameter(4, "Outlined", false);
        builder.AddComponentParameter(5, "Gutters", false);
        builder.AddComponentParameter(6, "Square", true);
        builder.AddComponentParameter(7, "Dense", true);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(panels =>
        {
            panels.OpenComponent<MudExpansionPanel>(9);
            panels.AddComponentParameter(10, "HideIcon", true);
            panels.AddComponentParameter(11, "Gutters", false);
            // Disabled and HideIcon take away the panel's own header toggle, so the only way to
            // open or close it is the button in RenderPlatforms.
            panels.AddComponentParameter(12, "Disabled", true);
            panels.AddComponentParameter(13, "Dense", true);
            // Two-way binding: Expanded follows _isExpanded, and any change the panel reports
            // through ExpandedChanged is written back to the same field.
            panels.AddComponentParameter(14, "Expanded", _isExpanded);
            panels.AddComponentParameter(15, "ExpandedChanged",
                EventCallback.Factory.Create<bool>(this, value => _isExpanded = value));
            panels.AddAttribute(16, "ChildContent", (RenderFragment)(panel =>
            {
                panel.OpenComponent<MudStack>(17);
                panel.AddComponentParameter(18, "Class", "mt-4");
                panel.AddComponentParameter(19, "AlignItems", AlignItems.Center);
                panel.AddComponentParameter(20, "Spacing", 6);
                panel.AddAttribute(21, "ChildContent", (RenderFragment)(stack =>
                {
                    // Panel content is the variant's body text, then the shared subtitle, then the
                    // variant's what-the-Bible text.
                    stack.OpenComponent<MudText>(22);
                    stack.AddComponentParameter(23, "Typo", Typo.body1);
                    stack.AddAttribute(24, "ChildContent", (RenderFragment)(text =>
                        text.AddContent(25, _currentLanguage.TranslationBodyData.Value.AsMarkupString())));
                    stack.CloseComponent();
                    stack.AddMarkupContent(26, "\r\n\r\n                    ");
                    stack.OpenComponent<MudText>(27);
                    stack.AddComponentParameter(28, "Typo", Typo.h4);
                    stack.AddComponentParameter(29, "Align", Align.Center);
                    stack.AddComponentParameter(30, "Class", "py-4");
                    stack.AddAttribute(31, "ChildContent", (RenderFragment)(text =>
                        text.AddContent(32, PageContents.WhereBibleStandsSubtitle.AsMarkupString())));
                    stack.CloseComponent();
                    stack.AddMarkupContent(33, "\r\n\r\n                    ");
                    stack.OpenComponent<MudText>(34);
                    stack.AddComponentParameter(35, "Typo", Typo.body1);
                    stack.AddAttribute(36, "ChildContent", (RenderFragment)(text =>
                        text.AddContent(37, _currentLanguage.TranslationWhatTheBibleData.Value.AsMarkupString())));
                    stack.CloseComponent();
                }));
                panel.CloseComponent();
            }));
            panels.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderPlatforms(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(2, "Spacing", 6);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<MudButton>(4);
            stack.AddComponentParameter(5, "Color", Color.Error);
            stack.AddComponentParameter(6, "Variant", Variant.Text);
            stack.AddComponentParameter(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleExpansion));
            stack.AddComponentParameter(8, "Style", "text-decoration: underline");
            stack.AddAttribute(9, "ChildContent", (RenderFragment)(button =>
                button.AddContent(10, _isExpanded ? AppState.CommonPageContents.ReadLess : AppState.CommonPageContents.ReadMore)));
            stack.CloseComponent();
            stack.AddMarkupContent(11, "\r\n\r\n        ");
            stack.OpenComponent<MudText>(12);
            stack.AddComponentParameter(13, "Typo", Typo.body1);
            stack.AddComponentParameter(14, "Align", Align.Center);
            stack.AddAttribute(15, "ChildContent", (RenderFragment)(text =>
            {
                // The verse is wrapped in italic and bold elements, inside a centered body1 text.
                text.OpenElement(16, "i");
                text.OpenElement(17, "b");
                text.AddContent(18, _currentLanguage.TranslationBibleVerseData.Value.AsMarkupString());
                text.CloseElement();
                text.CloseElement();
            }));
            stack.CloseComponent();
            stack.AddMarkupContent(19, "\r\n\r\n        ");
            stack.OpenComponent<MudText>(20);
            stack.AddComponentParameter(21, "Typo", Typo.h4);
            stack.AddComponentParameter(22, "Align", Align.Center);
            stack.AddComponentParameter(23, "Class", "py-4");
            stack.AddAttribute(24, "ChildContent", (RenderFragment)(text =>
                text.AddContent(25, PageContents.WherePartiesStandSubtitle.AsMarkupString())));
            stack.CloseComponent();
            stack.AddMarkupContent(26, "\r\n\r\n        ");
            stack.OpenComponent<MudContainer>(27);
            stack.AddAttribute(28, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<MudGrid>(29);
                container.AddAttribute(30, "ChildContent", (RenderFragment)(grid =>
                {
                    // With xs 12 and md 6, each card spans a full row on small screens and half a
                    // row from md up, so the two cards sit side by side there.
                    grid.OpenComponent<MudItem>(31);
                    // The order classes flip placement: below md this Republican card comes first,
                    // while from md up it takes order 2 and follows the Democratic card, which
                    // carries the opposite classes.
                    grid.AddComponentParameter(32, "Class", "order-xs-1 order-md-2");
                    grid.AddComponentParameter(33, "xs", 12);
                    grid.AddComponentParameter(34, "md", 6);
                    grid.AddAttribute(35, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<PartyCard>(36);
                        item.AddComponentParameter(37, "Color", Color.Error);
                        item.AddComponentParameter(38, "Title", PageContents.RepublicanPartyPlatformTitle);
                        // Body receives the translation value itself, not a value passed through
                        // AsMarkupString as the text fields above are.
                        item.AddComponentParameter(39, "Body", _currentLanguage.TranslationRepublicanPartyPlatformData.Value);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                    grid.AddMarkupContent(40, "\r\n\r\n                ");
                    grid.OpenComponent<MudItem>(41);
                    grid.AddComponentParameter(42, "Class", "order-xs-2 order-md-1");
                    grid.AddComponentParameter(43, "xs", 12);
                    grid.AddComponentParameter(44, "md", 6);
                    grid.AddAttribute(45, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<PartyCard>(46);
                        item.AddComponentParameter(47, "Color", Color.Primary);
                        item.AddComponentParameter(48, "Title", PageContents.DemocraticPartyPlatformTitle);
                        item.AddComponentParameter(49, "Body", _currentLanguage.TranslationDemocraticPartyPlatformData.Value);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                container.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }
    #endregion

    /// <summary>
    /// The variant chosen in OnParametersSetAsync; every render helper reads its title, body, verse
    /// and platform text from here.
    /// </summary>
    IVG.Data.Models.VG.IssueArticleLanguageModel _currentLanguage;

    /// <summary>
    /// Shared by the panel's Expanded binding, the button label and ToggleExpansion; the banner
    /// starts collapsed.
    /// </summary>
    bool _isExpanded = false;
}
