using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

/// <summary>
/// Draws Connecticut's outline inside the shared wrapper, in the same coordinates as the other
/// state shapes. The outline comes from the map data of the react-usa-map package (MIT licence,
/// Copyright (c) 2017 Gabriela D'Ávila Ferrara).
/// </summary>
public class ConnecticutSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            __builder2.AddAttribute(5, "d", "M852,190.9 l3.6,-3.2 1.9,-2.1 0.8,0.6 2.7,-1.5 5.2,-1.1 7,-3.5 -0.6,-4.2 -0.8,-4.4 -1.6,-6 -4.3,1.1 -21.8,4.7 0.6,3.1 1.5,7.3 v8.3 l-0.9,2.1 1.7,2.2z");
            __builder2.AddAttribute(6, "id", State.ToString());
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    public override UsState State => UsState.CT;
}
