using AutoMapper;
using jaldeRia.Shared.Utilities.Const;
using MudBlazor;
using MudBlazor.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class HawaiiSvgPath : StatePathBase
{
    public override UsState State => UsState.HI;

    /// <summary>
    /// Called on every render. The integer sequence numbers passed to the builder must stay
    /// constant so Blazor's diff can match frames.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        // If _stateProps is null, both OnClick here and Href below are passed as null.
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "path");
            // Seven subpaths, each started by M and closed by z, so the islands are disjoint
            // outlines drawn by one element. A click on any island lands on that same element, and
            // all the islands take the same class.
            __builder2.AddAttribute(5, "d", "M 233.08751,519.30948 L 235.02744,515.75293 L 237.2907,515.42961 L 237.61402,516.23791 L 235.51242,519.30948 z M 243.27217,515.59127 L 249.4153,518.17784 L 251.51689,517.85452 L 253.1335,513.97465 L 252.48686,510.57977 L 248.28366,510.09479 L 244.24213,511.87306 z M 273.9878,525.61427 L 277.706,531.11074 L 280.13092,530.78742 L 281.26255,530.30244 L 282.7175,531.59573 L 286.43571,531.43407 L 287.40568,529.97912 L 284.49577,528.20085 L 282.55584,524.48263 L 280.45424,520.92609 L 274.63444,523.83599 z M 294.19545,534.50564 L 295.48874,532.5657 L 300.17691,533.53566 L 300.82356,533.05068 L 306.96668,533.69732 L 306.64336,534.99062 L 304.05678,536.44556 L 299.69193,536.12224 z M 299.53027,539.67879 L 301.47021,543.55866 L 304.54176,542.42703 L 304.86509,540.81041 L 303.24848,538.70882 L 299.53027,538.3855 z M 306.4817,538.54716 L 308.74496,535.63726 L 313.43313,538.06218 L 317.79798,539.19381 L 322.16284,541.94205 L 322.16284,543.88198 L 318.6063,545.66026 L 313.75645,546.63022 L 311.33154,545.17527 z M 323.13281,554.06663 L 324.74942,552.77335 L 328.14431,554.38997 L 335.74238,557.94651 L 339.13727,560.0481 L 340.75387,562.47302 L 342.69381,566.83787 L 346.73534,569.42445 L 346.41202,570.71775 L 342.53215,573.95097 L 338.32896,575.40592 L 336.87401,574.75928 L 333.80244,576.53754 L 331.37753,579.77077 L 329.11427,582.68067 L 327.33599,582.51901 L 323.77945,579.93243 L 323.45613,575.40592 L 324.10277,572.981 L 322.48616,567.32286 L 320.38456,565.54458 L 320.2229,562.958 L 322.48616,561.98804 L 324.58776,558.91648 L 325.07274,557.94651 L 323.45613,556.16823 z");
            // The id is the enum name "HI", shared by all the subpaths because they form one
            // element.
            __builder2.AddAttribute(6, "id", (State.ToString()));
            // GetClasses is evaluated at render time, and its one class string applies to every
            // island at once.
            __builder2.AddAttribute(7, "class", (GetClasses()));
            __builder2.CloseElement();
        }));
        // Closing the component after the fragment keeps the path nested inside StatePathWrapper.
        __builder.CloseComponent();
    }
}
