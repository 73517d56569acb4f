using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

/// <summary>
/// Draws Arizona's outline inside the shared wrapper, in the same coordinates as the other
/// state shapes. The outline comes from the map data of the react-usa-map package (MIT licence,
/// Copyright (c) 2017 Gabriela D'Ávila Ferrara).
/// </summary>
public class ArizonaSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            __builder2.AddAttribute(5, "d", "M135.1,389.7 l-0.3,1.5 0.5,1 18.9,10.7 12.1,7.6 14.7,8.6 16.8,10 12.3,2.4 25.4,2.7 6,-39.6 7,-53.1 4.4,-31 -24.6,-3.6 -60.7,-11 -0.2,1.1 -2.6,16.5 -2.1,3.8 -2.8,-0.2 -1.2,-2.6 -2.6,-0.4 -1.2,-1.1 -1.1,0.1 -2.1,1.7 -0.3,6.8 -0.3,1.5 -0.5,12.5 -1.5,2.4 -0.4,3.3 2.8,5 1.1,5.5 0.7,1.1 1.1,0.9 -0.4,2.4 -1.7,1.2 -3.4,1.6 -1.6,1.8 -1.6,3.6 -0.5,4.9 -3,2.9 -1.9,0.9 -0.1,5.8 -0.6,1.6 0.5,0.8 3.9,0.4 -0.9,3 -1.7,2.4 -3.7,0.4z");
            __builder2.AddAttribute(6, "id", State.ToString());
            __builder2.AddAttribute(7, "class", GetClasses());
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    public override UsState State => UsState.AZ;
}
