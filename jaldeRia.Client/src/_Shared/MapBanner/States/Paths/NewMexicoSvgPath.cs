/*
 * Renders New Mexico as one SVG path inside a StatePathWrapper, which gets the optional click
 * handler and link from _stateProps.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using jaldeRia.Shared.Utilities.Const;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class NewMexicoSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(4, "path");
            // Twenty points joined by straight lineto segments and closed by z; the shape spans
            // about x 237 to 357 and y 311 to 437.
            __builder2.AddAttribute(5, "d", "M 282.72425,431.045 L 282.07384,424.9219 L 290.71762,425.4473 L 320.23405,428.5117 L 348.62721,429.95159 L 350.59248,407.61912 L 354.31856,351.74315 L 355.43752,332.35392 L 357.45116,332.70345 L 357.43687,321.62845 L 325.23335,319.22539 L 288.29503,314.79835 L 253.83017,310.68314 L 249.63006,341.44101 L 242.6652,394.64312 L 238.91254,421.56511 L 236.86315,434.87445 L 252.32382,436.8636 L 253.6171,426.84065 L 270.26813,429.42722 z");
            __builder2.AddAttribute(6, "id", State.ToString());
            // GetClasses is called inside the fragment, so the class list is worked out each time
            // the wrapper renders its child content.
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }
    
    public override UsState State => UsState.NM;
}
