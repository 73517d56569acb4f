/*
 * Renders a StatePathWrapper holding one SVG path for UsState.OR, passing along the base class's
 * click handler and link when _stateProps is set. The geometry is a fixed string, and the id and
 * class attributes come from State and GetClasses() in StatePathBase.
 */
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class OregonSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The wrapper is opened first and closed last. Every frame added between OpenComponent and
        // CloseComponent belongs to it, so the parameters must be added before CloseComponent.
        __builder.OpenComponent<StatePathWrapper>(0);
        // When _stateProps is null, OnClick and Href both reach the wrapper as null.
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        // ChildContent is set like the other parameters, but its value is a delegate the wrapper
        // invokes later, not markup built now.
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            // The path starts with an M move and continues as a run of absolute L line segments
            // through fixed coordinates.
            __builder2.AddAttribute(5, "d", "M 140.30581,176.68623 L 144.60346,158.78553 L 149.26824,140.9068 L 150.31903,136.67728 L 152.6734,131.05405 L 152.05789,129.89117 L 149.54303,129.84499 L 148.26143,128.17429 L 148.71867,126.71022 L 149.22208,123.46334 L 153.68023,117.97639 L 155.50921,116.87724 L 156.65232,115.73413 L 158.13836,112.1685 L 162.18542,106.4991 L 165.75105,102.6367 L 165.97967,99.185383 L 162.71081,96.716701 L 161.50192,92.206659 L 148.26363,88.462106 L 133.17454,84.918456 L 117.74252,85.032762 L 117.28528,83.661033 L 111.79833,85.718637 L 107.34019,85.147078 L 104.93965,83.546717 L 103.68223,84.232592 L 98.99547,84.00396 L 97.280804,82.632231 L 92.022478,80.574627 L 91.222297,80.688943 L 86.878467,79.202887 L 84.935176,81.03187 L 78.762364,80.688943 L 72.818181,76.573734 L 73.504046,75.773554 L 73.732667,68.000381 L 71.446442,64.113804 L 67.331234,63.542245 L 66.645369,61.027398 L 64.291437,60.560833 L 58.492912,62.619617 L 56.229665,69.086035 L 52.996456,79.108984 L 49.763246,85.575403 L 44.751772,99.639864 L 38.285353,113.21934 L 30.20233,125.82886 L 28.262404,128.73875 L 27.454102,137.30675 L 26.160818,143.28819 L 28.86901,146.81562 L 35.598871,149.06684 L 47.190476,152.35988 L 55.055974,154.89892 L 67.469737,158.5327 L 80.797995,162.12252 L 93.965776,165.68813");
            __builder2.AddAttribute(6, "id", State.ToString());
            // GetClasses() is called each time the fragment runs, so a class change in the base
            // shows on the next render.
            __builder2.AddAttribute(7, "class", GetClasses());
            // The element must be closed inside the fragment before the outer component is closed,
            // because frames close in reverse order of opening.
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Returns UsState.OR, the value written as the path's id.
    /// </summary>
    public override UsState State => UsState.OR;
}
