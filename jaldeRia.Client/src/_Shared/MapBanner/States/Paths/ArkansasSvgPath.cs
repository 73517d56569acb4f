using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

/// <summary>
/// Draws Arkansas's outline inside the shared wrapper, in the same coordinates as the other
/// state shapes. The outline comes from the map data of the react-usa-map package (MIT licence,
/// Copyright (c) 2017 Gabriela D'Ávila Ferrara).
/// </summary>
public class ArkansasSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            __builder2.AddAttribute(5, "d", "M587.3,346.1 l-6.4,-0.7 0.9,-3.1 3.1,-2.6 0.6,-2.3 -1.8,-2.9 -31.9,1.2 -23.3,0.7 -23.6,0.3 1.5,6.9 0.1,8.5 1.4,10.9 0.3,38.2 2.1,1.6 3,-1.2 2.9,1.2 0.4,10.1 25.2,-0.2 26.8,-0.8 0.9,-1.9 -0.3,-3.8 -1.7,-3.1 1.5,-1.4 -1.4,-2.2 0.7,-2.4 1.1,-5.9 2.7,-2.3 -0.8,-2.2 4,-5.6 2.5,-1.1 -0.1,-1.7 -0.5,-1.7 2.9,-5.8 2.5,-1.1 0.2,-3.3 2.1,-1.4 0.9,-4.1 -1.4,-4 4.2,-2.4 0.3,-2.1 1.2,-4.2 0.9,-3.1z");
            __builder2.AddAttribute(6, "id", State.ToString());
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    public override UsState State => UsState.AR;
}
