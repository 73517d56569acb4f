/*
 * Renders the About Us values section: a heading banner from the cascaded page contents, then five
 * value cards laid out three ways. BuildRenderTree emits all three layouts at once. Inverted
 * MudHidden wrappers show SplitLayout only at large-and-up or at medium widths, and SingleLayout
 * only at small-and-down, so exactly one arrangement is visible at any width.
 */
using jaldeRia.Client.Components._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage;

public class OurValuesBanner : ComponentBase
{
    /// <summary>
    /// Supplied by an enclosing cascade. The section heading and every card title and body are read
    /// from it, so rendering depends on it being set.
    /// </summary>
    [CascadingParameter]
    public required AboutUsPageContents _content { get; set; }

    /// <summary>
    /// Folder prefix shared by all five image paths; for example, ObjectiveTruthCard resolves to
    /// /images/about/CoreValues-ObjectiveTruth.jpg.
    /// </summary>
    private string imgBasePath = "/images/about";

    /// <summary>
    /// Expression-bodied, so each access builds a new ItemProps from the current _content; the
    /// other four cards follow the same pattern.
    /// </summary>
    private OurValueCard.ItemProps ObjectiveTruthCard =>
        new()
        {
            Title = _content.ObjectiveTruthHeading,
            Content = _content.ObjectiveTruthContent,
            ImageSrc = $"{imgBasePath}/CoreValues-ObjectiveTruth.jpg",
        };
    
    
    private OurValueCard.ItemProps MarriageAndFamilyCard =>
        new()
        {
            Title = _content.MarriageAndFamilyHeading,
            Content = _content.MarriageAndFamilyContent,
            ImageSrc = $"{imgBasePath}/CoreValues-MarriageAndFamily.jpg",
        };
    
    
    private OurValueCard.ItemProps SanctityOfLifeCard =>
        new()
        {
            Title = _content.SanctityOfLifeHeading,
            Content = _content.SanctityOfLifeContent,
            ImageSrc = $"{imgBasePath}/CoreValues-SanctityOfLife.jpg",
        };
    
    private OurValueCard.ItemProps StewardshipCard =>
        new()
        {
            Title = _content.StewardshipHeading,
            Content = _content.StewardshipContent,
            ImageSrc = $"{imgBasePath}/CoreValues-Stewardship.jpg",
        };
    
    private OurValueCard.ItemProps ReligiousLibertyCard =>
        new()
        {
            Title = _content.ReligiousLibertyHeading,
            Content = _content.ReligiousLibertyContent,
            ImageSrc = $"{imgBasePath}/CoreValues-ReligiousLiberty.jpg",
        };

    /// <summary>
    /// Root of the tree: a very wide container holding a centred stack with the heading banner,
    /// followed by all three layout fragments; the current breakpoint decides which of them shows.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudContainer>(0);
        builder.AddComponentParameter(1, "MaxWidth", MaxWidth.ExtraExtraLarge);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudStack>(0);
            container.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            container.AddAttribute(2, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<PageHeadingBanner>(0);
                stack.AddComponentParameter(1, "Title", _content.ValuesHeading);
                stack.CloseComponent();
                // Large screens and up get the grouped layout with wide spacing 6.
                stack.AddContent(2, SplitLayout(Breakpoint.LgAndUp, 6));
                // Medium screens get the same grouping, tightened to spacing 2.
                stack.AddContent(3, SplitLayout(Breakpoint.Md, 2));
                // Small screens and below get the flat one-card-per-item grid.
                stack.AddContent(4, SingleLayout());
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Invert makes the grid render only at the given breakpoint instead of being hidden there. The
    /// cards are split into a group of three and a group of two, each its own grid item with a
    /// nested grid, and spacing applies to both the outer and inner grids.
    /// </summary>
    private RenderFragment SplitLayout(Breakpoint breakpoint, int spacing) => builder =>
    {
        builder.OpenComponent<MudHidden>(0);
        builder.AddComponentParameter(1, "Breakpoint", breakpoint);
        builder.AddComponentParameter(2, "Invert", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(hidden =>
        {
            hidden.OpenComponent<MudGrid>(0);
            hidden.AddComponentParameter(1, "Spacing", spacing);
            hidden.AddComponentParameter(2, "Justify", Justify.Center);
            hidden.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
            {
                grid.AddContent(0, GroupItem(spacing, ObjectiveTruthCard, MarriageAndFamilyCard, SanctityOfLifeCard));
                grid.AddContent(1, GroupItem(spacing, StewardshipCard, ReligiousLibertyCard));
            }));
            hidden.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Unlike SplitLayout, places all five cards directly in one grid inside a container, with
    /// fixed spacing 4, shown only at small-and-down.
    /// </summary>
    private RenderFragment SingleLayout() => builder =>
    {
        builder.OpenComponent<MudHidden>(0);
        builder.AddComponentParameter(1, "Breakpoint", Breakpoint.SmAndDown);
        builder.AddComponentParameter(2, "Invert", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(hidden =>
        {
            hidden.OpenComponent<MudContainer>(0);
            hidden.AddAttribute(1, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<MudGrid>(0);
                container.AddComponentParameter(1, "Spacing", 4);
                container.AddComponentParameter(2, "Justify", Justify.Center);
                container.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.AddContent(0, CardItem(ObjectiveTruthCard));
                    grid.AddContent(1, CardItem(MarriageAndFamilyCard));
                    grid.AddContent(2, CardItem(SanctityOfLifeCard));
                    grid.AddContent(3, CardItem(StewardshipCard));
                    grid.AddContent(4, CardItem(ReligiousLibertyCard));
                }));
                container.CloseComponent();
            }));
            hidden.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Wraps any number of cards in one grid item holding a nested grid. It is static because it
    /// reads nothing from the component; SplitLayout calls it with three cards and then with two.
    /// </summary>
    private static RenderFragment GroupItem(int spacing, params OurValueCard.ItemProps[] cards) => builder =>
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudGrid>(0);
            item.AddComponentParameter(1, "Spacing", spacing);
            item.AddAttribute(2, "ChildContent", (RenderFragment)(grid =>
            {
                foreach (var card in cards)
                {
                    // Every loop pass reuses sequence 0, the usual Blazor pattern for repeated
                    // content produced by a loop.
                    grid.AddContent(0, CardItem(card));
                }
            }));
            item.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Puts one OurValueCard in its own grid item, passing the props object whole as the Props
    /// parameter.
    /// </summary>
    private static RenderFragment CardItem(OurValueCard.ItemProps card) => builder =>
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<OurValueCard>(0);
            item.AddComponentParameter(1, "Props", card);
            item.CloseComponent();
        }));
        builder.CloseComponent();
    };
}
