/*
 * Renders this state's outline as a clickable SVG path. The path is child content of
 * StatePathWrapper, which gets OnClick and Href from _stateProps, and the path's id and class come
 * from State and GetClasses.
 */
using AutoMapper;
using jaldeRia.Shared.Utilities.Const;
using MudBlazor.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class IowaSvgPath : StatePathBase
{
    /// <summary>
    /// Fixed for this class; feeds the id attribute.
    /// </summary>
    public override UsState State => UsState.IA;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        // A null _stateProps passes null here and for Href below.
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "path");
            // Straight segments in absolute coordinates, closed by z. Runs of equal coordinates
            // give axis-aligned edges, such as (473.59372,181.73992) to (485.13916,181.73992), a
            // horizontal edge about 11.5 units long.
            __builder2.AddAttribute(5, "d", "M 566.59351,201.62843 L 566.76414,203.57088 L 569.05036,204.71064 L 570.1918,205.96722 L 570.53556,207.22883 L 574.42215,210.43123 L 575.10802,212.60398 L 574.30868,215.46595 L 572.82012,219.01043 L 572.02078,221.75222 L 569.84803,223.35426 L 568.13252,223.92666 L 562.64725,225.41186 L 561.96138,227.69475 L 561.16204,229.9793 L 561.73443,231.35104 L 563.44994,233.06488 L 563.44826,236.72617 L 561.27886,238.32653 L 560.81995,239.81342 L 560.81995,242.32994 L 559.33139,242.78718 L 557.61755,244.15725 L 557.16198,245.64246 L 557.61755,247.35964 L 556.24331,248.56409 L 553.94955,245.87276 L 552.46601,243.24611 L 544.12548,244.04544 L 533.95428,244.61617 L 508.91758,245.30372 L 495.88274,245.53234 L 486.50922,245.76096 L 485.19344,245.88221 L 483.53879,241.41044 L 483.31017,234.78037 L 481.70981,230.66516 L 481.02395,225.40685 L 478.73772,221.74888 L 477.82324,216.94781 L 475.07976,209.40326 L 473.93665,204.03062 L 472.56491,201.85871 L 470.96455,199.11525 L 472.79353,194.77142 L 474.16527,189.05585 L 471.4218,186.99824 L 470.96455,184.25477 L 471.87905,181.73992 L 473.59372,181.73992 L 485.13916,181.73992 L 534.75027,181.05405 L 554.62705,180.36819 L 556.47778,183.115 L 558.31012,185.73663 L 558.76569,186.541 L 556.93503,189.28949 L 557.3906,193.51148 L 559.90546,197.39807 L 562.8742,199.22202 L 565.27892,199.45232 z");
            // The id is the enum name "IA". Renaming the enum member changes it.
            __builder2.AddAttribute(6, "id", (State.ToString()));
            // Read on each render, so a changed GetClasses result appears once the component
            // re-renders.
            __builder2.AddAttribute(7, "class", (GetClasses()));
            __builder2.CloseElement();
        }));
        // Closing the wrapper after the fragment keeps the path nested in it.
        __builder.CloseComponent();
    }
}
