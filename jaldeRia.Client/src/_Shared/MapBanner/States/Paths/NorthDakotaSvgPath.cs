/*
 * Renders North Dakota as a single SVG path in a StatePathWrapper, with the optional click handler
 * and link from _stateProps.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using jaldeRia.Shared.Utilities.Const;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class NorthDakotaSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "path");
            // Nineteen straight points closed by z, covering about x 358 to 471 and y 57 to 128.
            // The western points near x 358 lie within about one unit of Montana's eastern edge,
            // for example (357.80, 122.14) against Montana's (356.67, 122.27).
            __builder2.AddAttribute(5, "d", "M 471.30528,127.66846 L 470.94037,120.17229 L 468.95092,112.85637 L 467.12193,99.207152 L 466.66469,89.376374 L 464.67523,86.267982 L 463.07487,80.917336 L 463.07487,70.629316 L 463.76073,66.742729 L 461.64538,61.243718 L 433.22188,60.679691 L 414.63093,60.033049 L 388.11861,58.739765 L 363.17227,56.855896 L 361.91155,71.086559 L 360.53981,86.175663 L 358.28133,111.12326 L 357.79515,122.14348 L 414.61127,125.90763 z");
            __builder2.AddAttribute(6, "id", State.ToString());
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }
    
    /// <summary>
    /// Fixed member ND, rendered as id "ND".
    /// </summary>
    public override UsState State => UsState.ND;
}
