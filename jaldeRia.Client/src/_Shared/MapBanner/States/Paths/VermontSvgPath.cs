/*
 * Draws the UsState.VT region: one closed SVG path inside a StatePathWrapper. OnClick and Href
 * come from _stateProps, and id and class come from State and GetClasses() in StatePathBase.
 */
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class VermontSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The sequence numbers are constants so that Blazor can diff this tree frame by frame
        // across renders.
        __builder.OpenComponent<StatePathWrapper>(0);
        // A missing _stateProps yields null OnClick and Href instead of an exception.
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        // The fragment runs when the wrapper renders ChildContent and reads State and GetClasses()
        // at that time.
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            // M begins at 844.34355,153.72643, L segments trace the edges, and z draws the closing
            // edge from 848.22029,153.5026 back to the start.
            __builder2.AddAttribute(5, "d", "M 844.34355,153.72643 L 843.53525,148.0683 L 841.14454,138.09663 L 840.4979,137.77331 L 837.588,136.48002 L 838.3963,133.57013 L 837.588,131.46854 L 834.88795,126.82856 L 835.85792,122.9487 L 835.04961,117.77555 L 832.6247,111.30911 L 831.81913,106.3866 L 858.06661,99.63916 L 858.39094,105.45824 L 860.33087,108.20648 L 860.33087,112.248 L 856.61267,116.28952 L 854.0261,117.42115 L 854.0261,118.55277 L 855.15772,120.33104 L 855.15772,128.89906 L 854.34942,138.11373 L 854.18776,142.96356 L 855.15772,144.25685 L 854.99606,148.78334 L 854.51108,150.56162 L 855.1717,152.12847 L 848.22029,153.5026 z");
            __builder2.AddAttribute(6, "id", State.ToString());
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// UsState.VT is the value written to the path's id.
    /// </summary>
    public override UsState State => UsState.VT;
}
