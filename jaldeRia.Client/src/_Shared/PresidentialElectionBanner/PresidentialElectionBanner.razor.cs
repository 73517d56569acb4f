/*
 * Renders a clickable banner card whose title and message come from PresidentialBannerContent,
 * fetched through FetchContent with the class's Id as key. The OkView template receives the
 * content object and cascades it to everything inside. It then builds a MudPaper holding a
 * centered MudStack of two IVG_Text lines. Clicking the card calls OnCardClick, which navigates
 * within the app to a fixed route.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.PresidentialElectionBanner;

/// <summary>
/// Message's default includes a &lt;strong&gt; element, which renders as bold only where it is
/// emitted as markup rather than text.
/// </summary>
public class PresidentialBannerContent
{
    public const string Id = "PresidentialBannerContent";
    
    public string Title { get; set; } = "Presidential Election";
    public string Message { get; set; } = "Click here to see the <strong>Presidential Primaries and Caucuses</strong> election.";
}

public class PresidentialBanner : IVG_ComponentBase
{
    #region Protected Methods

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FetchContent<PresidentialBannerContent>>(0);
        builder.AddComponentParameter(1, "ComponentK", PresidentialBannerContent.Id);
        // FetchContent calls this template with the content object; the lambda captures it, so the
        // title and message below read it directly while the CascadingValue passes it further
        // down.
        builder.AddAttribute(2, "OkView", (RenderFragment<PresidentialBannerContent>)(content => cascade =>
        {
            cascade.OpenComponent<CascadingValue<PresidentialBannerContent>>(3);
            cascade.AddComponentParameter(4, "Value", content);
            cascade.AddComponentParameter(5, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<MudPaper>(6);
                card.AddComponentParameter(7, "Class", "hover-zoom pa-10");
                card.AddComponentParameter(8, "onclick", (Action)OnCardClick);
                card.AddAttribute(9, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudStack>(10);
                    stack.AddComponentParameter(11, "AlignItems", AlignItems.Center);
                    stack.AddAttribute(12, "ChildContent", (RenderFragment)(texts =>
                    {
                        texts.OpenComponent<IVG_Text>(13);
                        texts.AddComponentParameter(14, "Typo", Typo.h3);
                        texts.AddComponentParameter(15, "Align", Align.Center);
                        // Title is added as a plain string, so Blazor HTML-encodes it; unlike
                        // Message, any markup here shows as literal text.
                        texts.AddAttribute(16, "ChildContent", (RenderFragment)(title => title.AddContent(17, content.Title)));
                        texts.CloseComponent();
                        texts.AddMarkupContent(18, "\r\n                    ");
                        texts.OpenComponent<IVG_Text>(19);
                        texts.AddComponentParameter(20, "Align", Align.Center);
                        // Message goes through AsMarkupString before rendering, which is the path
                        // by which its <strong> tag can appear as formatting.
                        texts.AddAttribute(21, "ChildContent", (RenderFragment)(message => message.AddContent(22, content.Message.AsMarkupString())));
                        texts.CloseComponent();
                    }));
                    stack.CloseComponent();
                }));
                card.CloseComponent();
            }));
            cascade.CloseComponent();
        }));
        builder.CloseComponent();
    }

    #endregion

    #region Private Methods

    private void OnCardClick() 
    {
        var url = "/teltanix/presidential";
        // forceLoad false keeps navigation client-side without a full page reload, and replace
        // false adds a new history entry, so Back returns here.
        NavigationManager.NavigateTo(url, false, false);
    }

    #endregion
}
