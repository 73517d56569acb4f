/*
 * Renders a centered grid with two select boxes that filter ballot-measure search results by state
 * and by election year. Both selects read their shown value from Props.CurrentFilterValues, and
 * Props.Disabled disables both of them. When the user picks or clears an option, the matching
 * handler writes the new value into that same filter object. It then passes the whole object to
 * Props.OnFiltersChange, so the caller gets the full filter set and not just the field that
 * changed.
 */
using System.Linq;

using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities.Const;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

namespace jaldeRia.Client.Components.Search;
public class BallotMeasureSearchFilters : IVG_ComponentBase
{
    [CascadingParameter] public required SearchPageContents PageContents { get; set; }
    [Parameter] public required SearchFilterProps<Shared.Services.Search.Models.SearchBallotMeasureFilters> Props { get; set; }

    /// <summary>
    /// Each grid item is 12 columns on extra-small screens and 4 on medium and up, so the selects
    /// stack on phones and sit side by side, centered, on wider screens. Sequence numbers are fixed
    /// literals per call site so the renderer can match frames across renders; keep them constant
    /// when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Justify", Justify.Center);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            gridBuilder.OpenComponent<MudItem>(3);
            gridBuilder.AddComponentParameter(4, "xs", 12);
            gridBuilder.AddComponentParameter(5, "md", 4);
            gridBuilder.AddAttribute(6, "ChildContent", (RenderFragment)BuildStateSelect);
            gridBuilder.CloseComponent();

            gridBuilder.OpenComponent<MudItem>(21);
            gridBuilder.AddComponentParameter(22, "xs", 12);
            gridBuilder.AddComponentParameter(23, "md", 4);
            gridBuilder.AddAttribute(24, "ChildContent", (RenderFragment)BuildElectionYearSelect);
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildStateSelect(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSelect<string>>(7);
        builder.AddComponentParameter(8, "Label", PageContents.SelectStateText);
        builder.AddComponentParameter(9, "Value", Props.CurrentFilterValues.StateK);
        builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<string>(this, OnStateChange));
        builder.AddComponentParameter(11, "Variant", Variant.Outlined);
        builder.AddComponentParameter(12, "AnchorOrigin", Origin.BottomCenter);
        builder.AddComponentParameter(13, "Clearable", true);
        builder.AddComponentParameter(14, "Disabled", Props.Disabled);
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(itemsBuilder =>
        {
            // Each option's value is the entry key as a string, and its label is the entry value,
            // in StateData.Data's enumeration order. The current StateK must equal one of these
            // key strings for a selection to show.
            foreach (var state in StateData.Data)
            {
                itemsBuilder.OpenComponent<MudSelectItem<string>>(16);
                itemsBuilder.AddComponentParameter(17, "Value", state.Key.ToString());
                itemsBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(19, state.Value)));
                itemsBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    private void BuildElectionYearSelect(RenderTreeBuilder builder)
    {
        // Typed as int? so that no chosen year can be held as null.
        builder.OpenComponent<MudSelect<int?>>(25);
        builder.AddComponentParameter(26, "Label", PageContents.SelectElectionYearText);
        builder.AddComponentParameter(27, "Value", Props.CurrentFilterValues.ElectionYear);
        builder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnElectionYearChange));
        builder.AddComponentParameter(29, "Variant", Variant.Outlined);
        builder.AddComponentParameter(30, "AnchorOrigin", Origin.BottomCenter);
        builder.AddComponentParameter(31, "Clearable", true);
        builder.AddComponentParameter(32, "Dense", true);
        builder.AddComponentParameter(33, "Disabled", Props.Disabled);
        builder.AddAttribute(34, "ChildContent", (RenderFragment)(itemsBuilder =>
        {
            // Range(2012, Now.Year - 2011) yields every year from 2012 through the current year
            // inclusive, since the count is one more than the gap. For a current year Y, Reverse
            // gives Y, Y-1, ..., 2012, newest first. The list is rebuilt from the local clock on
            // each render.
            foreach (var electionYear in Enumerable.Range(2012, DateTime.Now.Year - 2011).Reverse())
            {
                itemsBuilder.OpenComponent<MudSelectItem<int?>>(35);
                itemsBuilder.AddComponentParameter(36, "Value", (int?)electionYear);
                itemsBuilder.AddAttribute(37, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(38, electionYear)));
                itemsBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    private void OnStateChange(string stateK) 
    {
        // Mutates the shared filter object in place before notifying, so the caller receives the
        // same instance with the new state key.
        Props.CurrentFilterValues.StateK = stateK;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    private void OnElectionYearChange(int? electionYear)
    {
        Props.CurrentFilterValues.ElectionYear = electionYear;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }
}
