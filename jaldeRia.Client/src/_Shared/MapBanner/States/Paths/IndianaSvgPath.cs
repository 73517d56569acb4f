using AutoMapper;
using jaldeRia.Shared.Utilities.Const;
using MudBlazor;
using MudBlazor.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class IndianaSvgPath : StatePathBase
{
    public override UsState State => UsState.IN;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Integer arguments are Blazor sequence numbers and must stay constant per call site for
        // diffing.
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        // The path goes into a RenderFragment that StatePathWrapper renders with its own builder.
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "path");
            // One closed subpath of straight L segments. It starts at (618.42049,300.8552), and z
            // closes it from the last point (621.33038,299.30388).
            __builder2.AddAttribute(5, "d", "M 618.42049,300.8552 L 618.48577,297.99662 L 618.97076,293.47011 L 621.234,290.56023 L 623.01228,286.68036 L 625.59884,282.47719 L 625.11386,276.6574 L 623.3356,273.90917 L 623.01228,270.67596 L 623.82058,265.17949 L 623.3356,258.22808 L 622.0423,242.22367 L 620.74902,226.86591 L 619.77855,215.14589 L 622.84961,216.0354 L 624.30456,217.00536 L 625.43618,216.68204 L 627.53777,214.74212 L 630.36734,213.12513 L 635.46014,212.96309 L 657.44601,210.69983 L 663.02174,210.16667 L 664.52488,226.12288 L 668.77623,262.96443 L 669.37469,268.73603 L 669.00319,270.99928 L 670.23117,272.79465 L 670.32756,274.1672 L 667.80627,275.76671 L 664.26684,277.31802 L 661.06471,277.8683 L 660.46625,282.73523 L 655.89156,286.0477 L 653.09514,290.05814 L 653.41846,292.43487 L 652.83712,293.96907 L 649.51065,293.96907 L 647.92512,292.35247 L 645.43181,293.61467 L 642.74885,295.11781 L 642.91052,298.17226 L 641.71673,298.43029 L 641.24885,297.41215 L 639.08197,295.90901 L 635.83165,297.25049 L 634.28034,300.25674 L 632.8425,299.44844 L 631.38755,297.84893 L 626.92321,298.33392 L 621.33038,299.30388 z");
            // The id is the enum name "IN".
            __builder2.AddAttribute(6, "id", (State.ToString()));
            // GetClasses is evaluated on each render, so the class tracks its current result.
            __builder2.AddAttribute(7, "class", (GetClasses()));
            __builder2.CloseElement();
        }));
        // Closed last so the path, emitted inside the fragment, remains the wrapper's child.
        __builder.CloseComponent();
    }
}
