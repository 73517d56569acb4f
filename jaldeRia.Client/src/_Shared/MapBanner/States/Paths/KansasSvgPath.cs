/*
 * Renders this state's outline as an SVG path placed as child content of StatePathWrapper, which
 * receives OnClick and Href from _stateProps.
 */
using AutoMapper;
using jaldeRia.Shared.Utilities.Const;
using MudBlazor.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class KansasSvgPath : StatePathBase
{
    public override UsState State => UsState.KS;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        // A null _stateProps gives null for both OnClick and Href.
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "path");
            // Twenty points joined by straight L segments; z adds the closing edge from
            // (504.06646,290.10705) back to the start (503.38059,325.13028).
            __builder2.AddAttribute(5, "d", "M 503.38059,325.13028 L 490.76233,325.33471 L 444.67324,324.87748 L 400.11576,322.81985 L 375.48602,321.56244 L 379.62981,256.84247 L 401.46327,257.64264 L 441.92918,259.01437 L 486.05364,259.47162 L 491.14927,259.47162 L 494.39617,262.69652 L 497.16383,262.92514 L 498.05413,264.00011 L 498.05413,266.00934 L 496.22515,267.60971 L 495.7679,270.21688 L 497.98598,273.80671 L 500.50084,276.93927 L 503.01569,278.92873 L 504.06646,290.10705 z");
            // The id is the enum name "KS".
            __builder2.AddAttribute(6, "id", (State.ToString()));
            // The class comes from GetClasses on every render.
            __builder2.AddAttribute(7, "class", (GetClasses()));
            __builder2.CloseElement();
        }));
        // Closed after the fragment so the path nests inside the wrapper.
        __builder.CloseComponent();
    }
}
