using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

/// <summary>
/// Draws Colorado's outline inside the shared wrapper, in the same coordinates as the other
/// state shapes. The outline comes from the map data of the react-usa-map package (MIT licence,
/// Copyright (c) 2017 Gabriela D'Ávila Ferrara).
/// </summary>
public class ColoradoSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            __builder2.AddAttribute(5, "d", "M380.2,235.5 l-36,-3.5 -79.1,-8.6 -2.2,22.1 -7,50.4 -1.9,13.7 34,3.9 37.5,4.4 34.7,3 14.3,0.6z");
            __builder2.AddAttribute(6, "id", State.ToString());
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    public override UsState State => UsState.CO;
}
