/*
 * Shows a debugging view of the current application state as three cards in a grid: voter, this
 * visit and subscriber. It renders only when AppState holds both a voter and a subscriber. The
 * render tree is built by hand with literal sequence numbers rather than from Razor markup. The
 * voter and subscriber cards each pair a "See More" button with an expansion panel that has no
 * header, and the panel's body is the object serialized as indented JSON. A click flips a private
 * flag, and the next render feeds that flag into both the button label and the panel's Expanded
 * parameter.
 */
using System.Net;
using IVG.Data.Libs.Extensions;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class DebuggingInformation : ComponentBase
    {
        [Parameter,EditorRequired]
        public required AppState.AppState AppState { get; set; }

        /// <summary>
        /// One expansion flag per card, each starting false, so every card first shows "See More"
        /// with its panel collapsed; the flags live only as long as this component instance.
        /// </summary>
        private bool _isVoterExpanded;
        private bool _isVisitExpanded;
        private bool _isSubscriberExpanded;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Both must be non-null or the component emits an empty tree, even though the visit
            // card reads neither object.
            if (AppState.Voter is not null && AppState.Subscriber is not null)
            {
                // Sequence numbers 0 to 85 are literals and unique across the whole method.
                // Blazor's diffing matches frames between renders by them, so when editing, keep
                // them constant and never compute or reuse them.
                __builder.OpenComponent<MudGrid>(0);
                __builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(2);
                    // xs 12 gives each card a full row on small screens, and md 4 takes four of
                    // the grid's twelve columns, so from the medium breakpoint up the three cards
                    // share one row.
                    grid.AddComponentParameter(3, "xs", 12);
                    grid.AddComponentParameter(4, "md", 4);
                    grid.AddAttribute(5, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudPaper>(6);
                        item.AddAttribute(7, "ChildContent", (RenderFragment)(paper =>
                        {
                            paper.OpenComponent<MudText>(8);
                            paper.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(10, "Voter Information")));
                            paper.CloseComponent();

                            paper.OpenComponent<MudButton>(11);
                            paper.AddComponentParameter(12, "Color", Color.Error);
                            paper.AddComponentParameter(13, "Variant", Variant.Text);
                            // The callback is bound to this component, so after
                            // ToggleVoterExpansion runs, this component is the one that
                            // re-renders.
                            paper.AddComponentParameter(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleVoterExpansion));
                            paper.AddComponentParameter(15, "Style", "text-decoration: underline");
                            // The label follows the flag: false shows "See More", true shows "See
                            // Less".
                            paper.AddAttribute(16, "ChildContent", (RenderFragment)(button => button.AddContent(17, _isVoterExpanded ? "See Less" : "See More")));
                            paper.CloseComponent();

                            paper.OpenComponent<MudExpansionPanels>(18);
                            paper.AddComponentParameter(19, "Elevation", 0);
                            paper.AddComponentParameter(20, "Outlined", false);
                            paper.AddComponentParameter(21, "Gutters", false);
                            paper.AddComponentParameter(22, "Square", true);
                            paper.AddComponentParameter(23, "Dense", true);
                            paper.AddAttribute(24, "ChildContent", (RenderFragment)(panels =>
                            {
                                panels.OpenComponent<MudExpansionPanel>(25);
                                panels.AddComponentParameter(26, "HideIcon", true);
                                panels.AddComponentParameter(27, "Gutters", false);
                                // Disabled together with HideIcon leaves the panel without a
                                // usable header toggle, so the button above is what opens and
                                // closes it.
                                panels.AddComponentParameter(28, "Disabled", true);
                                panels.AddComponentParameter(29, "Dense", true);
                                // Expanded is read from the flag on each render, so the panel's
                                // open state follows the button rather than holding state of its
                                // own.
                                panels.AddComponentParameter(30, "Expanded", _isVoterExpanded);
                                // Any change the panel reports is written back into the same flag,
                                // which keeps the flag and the panel in agreement.
                                panels.AddComponentParameter(31, "ExpandedChanged",
                                    EventCallback.Factory.Create<bool>(this, (bool value) => _isVoterExpanded = value));
                                panels.AddAttribute(32, "ChildContent", (RenderFragment)(panel =>
                                {
                                    panel.OpenComponent<MudText>(33);
                                    // The JSON is HTML-encoded before line endings are turned into
                                    // <br /> tags, so characters such as < or & in data values
                                    // show as text and the inserted breaks are the only tags.
                                    // ReferenceLoopHandling.Error makes a cyclic object graph
                                    // throw during rendering instead of being trimmed.
                                    panel.AddAttribute(34, "ChildContent", (RenderFragment)(json =>
                                        json.AddContent(35, WebUtility.HtmlEncode(AppState.Voter
                                            .ToJson(Newtonsoft.Json.ReferenceLoopHandling.Error, Newtonsoft.Json.Formatting.Indented))
                                            .ReplaceLineEndings("<br />").AsMarkupString())));
                                    panel.CloseComponent();
                                }));
                                panels.CloseComponent();
                            }));
                            paper.CloseComponent();
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(36);
                    grid.AddComponentParameter(37, "xs", 12);
                    grid.AddComponentParameter(38, "md", 4);
                    grid.AddAttribute(39, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudPaper>(40);
                        item.AddAttribute(41, "ChildContent", (RenderFragment)(paper =>
                        {
                            paper.OpenComponent<MudText>(42);
                            paper.AddAttribute(43, "ChildContent", (RenderFragment)(text => text.AddContent(44, "This Visit Information")));
                            paper.CloseComponent();

                            paper.OpenComponent<MudButton>(45);
                            paper.AddComponentParameter(46, "Color", Color.Error);
                            paper.AddComponentParameter(47, "Variant", Variant.Text);
                            paper.AddComponentParameter(48, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleVisitExpansion));
                            paper.AddComponentParameter(49, "Style", "text-decoration: underline");
                            paper.AddAttribute(50, "ChildContent", (RenderFragment)(button => button.AddContent(51, _isVisitExpanded ? "See Less" : "See More")));
                            paper.CloseComponent();
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(52);
                    grid.AddComponentParameter(53, "xs", 12);
                    grid.AddComponentParameter(54, "md", 4);
                    grid.AddAttribute(55, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudPaper>(56);
                        item.AddAttribute(57, "ChildContent", (RenderFragment)(paper =>
                        {
                            paper.OpenComponent<MudText>(58);
                            paper.AddAttribute(59, "ChildContent", (RenderFragment)(text => text.AddContent(60, "Subscriber Information")));
                            paper.CloseComponent();

                            paper.OpenComponent<MudButton>(61);
                            paper.AddComponentParameter(62, "Color", Color.Error);
                            paper.AddComponentParameter(63, "Variant", Variant.Text);
                            paper.AddComponentParameter(64, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleSubscriberExpansion));
                            paper.AddComponentParameter(65, "Style", "text-decoration: underline");
                            paper.AddAttribute(66, "ChildContent", (RenderFragment)(button => button.AddContent(67, _isSubscriberExpanded ? "See Less" : "See More")));
                            paper.CloseComponent();

                            paper.OpenComponent<MudExpansionPanels>(68);
                            paper.AddComponentParameter(69, "Elevation", 0);
                            paper.AddComponentParameter(70, "Outlined", false);
                            paper.AddComponentParameter(71, "Gutters", false);
                            paper.AddComponentParameter(72, "Square", true);
                            paper.AddComponentParameter(73, "Dense", true);
                            paper.AddAttribute(74, "ChildContent", (RenderFragment)(panels =>
                            {
                                panels.OpenComponent<MudExpansionPanel>(75);
                                panels.AddComponentParameter(76, "HideIcon", true);
                                panels.AddComponentParameter(77, "Gutters", false);
                                panels.AddComponentParameter(78, "Disabled", true);
                                panels.AddComponentParameter(79, "Dense", true);
                                // Same scheme as the voter panel, driven by _isSubscriberExpanded.
                                panels.AddComponentParameter(80, "Expanded", _isSubscriberExpanded);
                                panels.AddComponentParameter(81, "ExpandedChanged",
                                    EventCallback.Factory.Create<bool>(this, (bool value) => _isSubscriberExpanded = value));
                                panels.AddAttribute(82, "ChildContent", (RenderFragment)(panel =>
                                {
                                    panel.OpenComponent<MudText>(83);
                                    // Encoded and formatted the same way as the voter JSON, so a
                                    // cycle in the subscriber graph also throws during rendering.
                                    panel.AddAttribute(84, "ChildContent", (RenderFragment)(json =>
                                        json.AddContent(85, WebUtility.HtmlEncode(AppState.Subscriber
                                            .ToJson(Newtonsoft.Json.ReferenceLoopHandling.Error, Newtonsoft.Json.Formatting.Indented))
                                            .ReplaceLineEndings("<br />").AsMarkupString())));
                                    panel.CloseComponent();
                                }));
                                panels.CloseComponent();
                            }));
                            paper.CloseComponent();
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// Flips the voter flag and requests a render, so the button label and the panel's open
        /// state change together.
        /// </summary>
        private void ToggleVoterExpansion()
        {
            _isVoterExpanded = !_isVoterExpanded;
            this.StateHasChanged();
        }

        /// <summary>
        /// Flips the visit flag, which selects the visit card's button label on the next render.
        /// </summary>
        private void ToggleVisitExpansion()
        {
            _isVisitExpanded = !_isVisitExpanded;
            this.StateHasChanged();
        }

        /// <summary>
        /// Flips the subscriber flag and requests a render, updating that card's label and panel
        /// together.
        /// </summary>
        private void ToggleSubscriberExpansion()
        {
            _isSubscriberExpanded = !_isSubscriberExpanded;
            this.StateHasChanged();
        }
    }
}
