/*
 * Produces a StatePathWrapper around one SVG path for UsState.SC. The wrapper receives OnClick and
 * Href from _stateProps, or null for both if it is absent. The path receives the fixed outline, an
 * id from State and a class string from GetClasses().
 */
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner.States.Paths;

public class SouthCarolinaSvgPath : StatePathBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Sequence numbers stay as literals 0 to 7 so that Blazor's render-tree diff can match
        // each frame on re-render.
        __builder.OpenComponent<StatePathWrapper>(0);
        __builder.AddComponentParameter(1, "OnClick", _stateProps?.OnClick);
        __builder.AddComponentParameter(2, "Href", _stateProps?.Href);
        // The fragment is rendered only if and when StatePathWrapper outputs its ChildContent.
        // State and GetClasses() are read at that time.
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(4, "path");
            // Closed absolute outline: it starts at the M point, follows L segments, and ends with
            // z, which draws the closing edge from 763.33256,411.64457 back to
            // 761.23097,412.93785.
            __builder2.AddAttribute(5, "d", "M 761.23097,412.93785 L 759.45391,413.90735 L 756.86734,412.61406 L 756.2207,410.51247 L 754.92742,406.95594 L 752.66416,404.85434 L 750.07759,404.2077 L 748.46099,399.35789 L 745.71275,393.37644 L 741.50958,391.4365 L 739.40798,389.49658 L 738.1147,386.91001 L 736.01311,384.97007 L 733.74986,383.67679 L 731.48661,380.7669 L 728.41506,378.50366 L 723.88855,376.72538 L 723.40357,375.27044 L 720.97867,372.36055 L 720.49368,370.90559 L 717.0988,365.73246 L 713.70393,365.89412 L 709.66241,363.4692 L 708.36913,362.17592 L 708.04581,360.39765 L 708.85411,358.45773 L 711.11736,357.48775 L 710.79404,355.38617 L 716.93714,352.7996 L 725.99014,348.2731 L 733.26487,347.46479 L 749.75427,346.97981 L 752.01752,348.91974 L 753.63412,352.15296 L 757.99897,351.66798 L 770.6085,350.21302 L 773.51839,351.02133 L 786.12793,358.61939 L 796.23601,366.74107 L 790.81484,372.19941 L 788.22827,378.34251 L 787.74329,384.64727 L 786.12669,385.45557 L 784.99506,388.2038 L 782.57016,388.85044 L 780.46857,392.40697 L 777.72034,395.1552 L 775.4571,398.55007 L 773.84049,399.35837 L 770.28396,402.75324 L 767.37407,402.9149 L 768.34404,406.14811 L 763.33256,411.64457 z");
            __builder2.AddAttribute(6, "id", State.ToString());
            // The class string is produced by StatePathBase on every render of the fragment.
            __builder2.AddAttribute(7, "class", GetClasses());
            // Closing the path here keeps it nested inside the fragment. CloseComponent then ends
            // the wrapper.
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Returns UsState.SC, which the id attribute reflects.
    /// </summary>
    public override UsState State => UsState.SC;
}
