/*
 * Renders a horizontal carousel whose slides come from nested CarouselItem components and whose
 * scrolling is done by JavaScript functions. The carousel cascades itself to its children; each
 * CarouselItem registers in OnInitialized and unregisters on Dispose, and each change re-renders
 * the slide row from the registered items. After the first render, the captured element references
 * and a per-instance listener id go to initCarousel. Buttons and swipes call nextSlide or
 * previousSlide, and disposal deregisters the listener with the same id.
 */
using MudBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components._Shared.Carousel;

public class Carousel : IVG_ComponentBase, IAsyncDisposable
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string ButtonStyle { get; set; } = "";

    ElementReference _carouselRef;
    ElementReference _carouselBoxRef;
    ElementReference _carouselButtons;

    private List<CarouselItem> _items = new List<CarouselItem>();
    /// <summary>
    /// Unique per instance, so deregisterCarouselListener on disposal targets only this carousel's
    /// listener, even when a page has several carousels.
    /// </summary>
    private string _listenerId = Guid.NewGuid().ToString();
    /// <summary>
    /// Pixel gap between slides, written into the row's style; with 20 the row gets "gap: 20px".
    /// </summary>
    private int _spacing = 20;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Element references are only filled in after a render, so the JavaScript setup waits for
        // the first render and runs just once.
        if (firstRender)
            await JsRuntime.InvokeAsync<string>("initCarousel", _carouselRef, _carouselBoxRef, _carouselButtons, _listenerId);
        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// Called by each CarouselItem when it initializes; slides appear in registration order, and
    /// StateHasChanged re-renders the row with the new slide.
    /// </summary>
    public async Task AddItem(CarouselItem item)
    {
        _items.Add(item);
        StateHasChanged();
    }

    public void RemoveItem(CarouselItem item)
    {
        // Re-renders only when the item was actually in the list.
        if (_items.Remove(item))
            StateHasChanged();
    }

    private async Task Next()
    {
        await JsRuntime.InvokeAsync<string>("nextSlide", _carouselRef);
    }

    private async Task Previous()
    {
        await JsRuntime.InvokeAsync<string>("previousSlide", _carouselRef);
    }

    /// <summary>
    /// A swipe from left to right shows the previous slide, and a swipe from right to left shows
    /// the next; any other direction is ignored.
    /// </summary>
    void HandleSwipe(SwipeDirection direction)
    {
        switch (direction)
        {
            case SwipeDirection.LeftToRight:
                Previous();
                break;

            case SwipeDirection.RightToLeft:
                Next();
                break;
        }
    }

    public async ValueTask DisposeAsync()
    {
        await JsRuntime.InvokeVoidAsync("deregisterCarouselListener", _listenerId);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Cascading this instance lets nested CarouselItem components receive it as their Carousel
        // parameter and register themselves.
        builder.OpenComponent<CascadingValue<Carousel>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
        {
            // The child content holds the CarouselItem components; they render no markup of their
            // own, so their slides appear only through the loop below.
            content.AddContent(3, ChildContent);
            content.AddMarkupContent(4, "\r\n\r\n    ");

            content.OpenComponent<MudSwipeArea>(5);
            content.AddComponentParameter(6, "OnSwipeEnd", EventCallback.Factory.Create<SwipeEventArgs>(this, args => HandleSwipe(args.SwipeDirection)));
            content.AddComponentParameter(7, "Class", "mud-carousel-swipe");
            content.AddAttribute(8, "ChildContent", (RenderFragment)(swipe =>
            {
                swipe.OpenElement(9, "div");
                swipe.AddAttribute(10, "class", "carousel-box");
                swipe.AddElementReferenceCapture(11, value => _carouselBoxRef = value);
                swipe.OpenElement(12, "div");
                swipe.AddAttribute(13, "class", "carousel d-flex flex-row");
                swipe.AddAttribute(14, "style", $"gap: {_spacing}px");
                swipe.AddElementReferenceCapture(15, value => _carouselRef = value);
                // Each registered item's content becomes one slide inside the flex row; all slides
                // share sequence number 16 because they come from a loop.
                foreach (CarouselItem item in _items)
                {
                    swipe.AddContent(16, item.ChildContent);
                }
                swipe.CloseElement();
                swipe.CloseElement();
            }));
            content.CloseComponent();
            content.AddMarkupContent(17, "\r\n\r\n    ");

            content.OpenElement(18, "div");
            content.AddAttribute(19, "class", "d-flex align-self-auto justify-center");
            // The reference to the button container is also passed to initCarousel.
            content.AddElementReferenceCapture(20, value => _carouselButtons = value);

            content.OpenComponent<MudIconButton>(21);
            content.AddComponentParameter(22, "tabindex", "1");
            content.AddComponentParameter(23, "aria-label", "Go to previous");
            content.AddComponentParameter(24, "Size", Size.Large);
            content.AddComponentParameter(25, "Style", "z-index:3;opacity:0.9;" + ButtonStyle);
            content.AddComponentParameter(26, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15.41 7.41L14 6l-6 6 6 6 1.41-1.41L10.83 12z\"/>");
            content.AddComponentParameter(27, "Class", "mr-2");
            content.AddComponentParameter(28, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Previous));
            content.CloseComponent();
            content.AddMarkupContent(29, "\r\n\r\n        ");

            content.OpenComponent<MudIconButton>(30);
            content.AddComponentParameter(31, "tabindex", "2");
            content.AddComponentParameter(32, "aria-label", "Go to next");
            content.AddComponentParameter(33, "Size", Size.Large);
            content.AddComponentParameter(34, "Style", "z-index:3;opacity:0.9;" + ButtonStyle);
            content.AddComponentParameter(35, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M10 6L8.59 7.41 13.17 12l-4.58 4.59L10 18l6-6z\"/>");
            content.AddComponentParameter(36, "Class", "ml-2");
            content.AddComponentParameter(37, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Next));
            content.CloseComponent();

            content.CloseElement();
        }));
        builder.CloseComponent();
    }
}

public class CarouselItem : ComponentBase, IDisposable
{
    [CascadingParameter] public Carousel? Carousel { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }

    protected override void OnInitialized()
    {
        Carousel?.AddItem(this);
    }

    public void Dispose()
    {
        Carousel?.RemoveItem(this);
    }
}
