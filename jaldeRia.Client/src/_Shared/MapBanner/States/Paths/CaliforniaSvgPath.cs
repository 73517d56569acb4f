/*
 * Renders California as one SVG path element nested inside StatePathWrapper. The wrapper gets the
 * click handler and link from _stateProps when those are set. The path's id comes from the State
 * override, and its CSS class comes from GetClasses, so the override is what links this shape to
 * its state.
 */
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

/// <summary>
/// Draws California's outline inside the shared wrapper, in the same coordinates as the other
/// state shapes. The outline comes from the map data of the react-usa-map package (MIT licence,
/// Copyright (c) 2017 Gabriela D'Ávila Ferrara).
/// </summary>
public class CaliforniaSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The numbers 0 to 7 are render-tree sequence numbers. Blazor matches frames between
        // renders by them, so they must stay fixed and unique within this method.
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            // One path holds several closed outlines. After the main outline's z, each m…z part is
            // a separate small shape drawn with the same fill. Its m is relative to the start
            // point of the subpath closed just before it.
            __builder2.AddAttribute(5, "d", "M122.7,385.9 l-19.7,-2.7 -10,-1.5 -0.5,-1.8 v-9.4 l-0.3,-3.2 -2.6,-4.2 -0.8,-2.3 -3.9,-4.2 -2.9,-4.7 -2.7,-0.2 -3.2,-0.8 -0.3,-1 1.5,-0.6 -0.6,-3.2 -1.5,-2.1 -4.8,-0.8 -3.9,-2.1 -1.1,-2.3 -2.6,-4.8 -2.9,-3.1 h-2.9 l-3.9,-2.1 -4.5,-1.8 -4.2,-0.5 -2.4,-2.7 0.5,-1.9 1.8,-7.1 0.8,-1.9 v-2.4 l-1.6,-1 -0.5,-2.9 -1.5,-2.6 -3.4,-5.8 -1.3,-3.1 -1.5,-4.7 -1.6,-5.3 -3.2,-4.4 -0.5,-2.9 0.8,-3.9 h1.1 l2.1,-1.6 1.1,-3.6 -1,-2.7 -2.7,-0.5 -1.9,-2.6 -2.1,-3.7 -0.2,-8.2 0.6,-1.9 0.6,-2.3 0.5,-2.4 -5.7,-6.3 v-2.1 l0.3,-0.5 0.3,-3.2 -1.3,-4 -2.3,-4.8 -2.7,-4.5 -1.8,-3.9 1,-3.7 0.6,-5.8 1.8,-3.1 0.3,-6.5 -1.1,-3.6 -1.6,-4.2 -2.7,-4.2 0.8,-3.2 1.5,-4.2 1.8,-0.8 0.3,-1.1 3.1,-2.6 5.2,-11.8 0.2,-7.4 1.69,-4.9 38.69,11.8 25.6,6.6 -8,31.3 -8.67,33.1 12.63,19.2 42.16,62.3 17.1,26.1 -0.4,3.1 2.8,5.2 1.1,5.4 1,1.5 0.7,0.6 -0.2,1.4 -1.4,1 -3.4,1.6 -1.9,2.1 -1.7,3.9 -0.5,4.7 -2.6,2.5 -2.3,1.1 -0.1,6.2 -0.6,1.9 1,1.7 3,0.3 -0.4,1.6 -1.4,2 -3.9,0.6z m-73.9,-48.9 1.3,1.5 -0.2,1.3 -3.2,-0.1 -0.6,-1.2 -0.6,-1.5z m1.9,0 1.2,-0.6 3.6,2.1 3.1,1.2 -0.9,0.6 -4.5,-0.2 -1.6,-1.6z m20.7,19.8 1.8,2.3 0.8,1 1.5,0.6 0.6,-1.5 -1,-1.8 -2.7,-2 -1.1,0.2 v1.2z m-1.4,8.7 1.8,3.2 1.2,1.9 -1.5,0.2 -1.3,-1.2 c0,0 -0.7,-1.5 -0.7,-1.9 0,-0.4 0,-2.2 0,-2.2z");
            // Enum ToString gives the member name, so this id is "CA".
            __builder2.AddAttribute(6, "id", State.ToString());
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Fixes which state this shape stands for. Its name becomes the path's id.
    /// </summary>
    public override UsState State => UsState.CA;
}
