/*
 * Renders three filter selects side by side: state, office level and election year. Each one reads
 * its current value from Props.CurrentFilterValues and writes changes back there. A change handler
 * mutates that shared filter object in place and then hands the same instance to
 * Props.OnFiltersChange, so the parent and this component always see one object. The state options
 * come from StateData.Data. The office options are fetched through IVG_MudServerSelect, using a
 * request built from the app's culture. The year options are computed from the current clock, so
 * they grow each new year without any other change.
 */
using System.Collections.Generic;
using System.Linq;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.Search;
using jaldeRia.Shared.Services.OfficeLevel;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Search;

public partial class ElectionSearchFilters : IVG_ComponentBase
{
    /// <summary>
    /// Supplies the localized labels for the three selects; it is cascaded from an ancestor rather
    /// than passed directly.
    /// </summary>
    [CascadingParameter] public required SearchPageContents PageContents { get; set; }
    /// <summary>
    /// Carries the current filter values, the change callback and the Disabled flag that is applied
    /// to all three selects.
    /// </summary>
    [Parameter] public required SearchFilterProps<SearchElectionsFilters> Props { get; set; }

    /// <summary>
    /// Expression-bodied, so every read builds a new request carrying whatever AppState.MrCulture
    /// holds at that moment. Each render therefore passes a freshly built request to the server
    /// select.
    /// </summary>
    private GetOfficeLevelsRequest _getOfficeLevelsRequest => new()
    {
        CultureInfoK = AppState.MrCulture
    };

    /// <summary>
    /// Because the select is Clearable, clearing it arrives here as null and removes the office
    /// filter. The shared filter object is updated before the callback, so the parent reads the new
    /// value.
    /// </summary>
    private void OnOfficeChange(int? officeLevelK)
    {
        Props.CurrentFilterValues.OfficeLevelK = officeLevelK;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }
    
    /// <summary>
    /// StateK holds the string form of a state key, as produced for the option values below.
    /// Clearing the select stores null.
    /// </summary>
    private void OnStateChange(string stateK)
    {
        Props.CurrentFilterValues.StateK = stateK;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    /// <summary>
    /// Clearing the select stores null, which leaves the search without a year filter.
    /// </summary>
    private void OnElectionYearChange(int? electionYear)
    {
        Props.CurrentFilterValues.ElectionYear = electionYear;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    /// <summary>
    /// Builds the tree directly with fixed sequence numbers, which the renderer's diffing relies
    /// on. Each literal must stay tied to its source position, so reordering or reusing them across
    /// different positions would confuse updates.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudGrid>(0);
        __builder.AddComponentParameter(1, nameof(MudGrid.Justify), Justify.Center);
        __builder.AddAttribute(2, nameof(MudGrid.ChildContent), (RenderFragment)(gridBuilder =>
        {
            gridBuilder.OpenComponent<MudItem>(3);
            gridBuilder.AddComponentParameter(4, nameof(MudItem.xs), 12);
            gridBuilder.AddComponentParameter(5, nameof(MudItem.md), 4);
            gridBuilder.AddAttribute(6, nameof(MudItem.ChildContent), (RenderFragment)(itemBuilder =>
            {
                itemBuilder.OpenComponent<MudSelect<string>>(7);
                itemBuilder.AddComponentParameter(8, nameof(MudSelect<string>.Label), PageContents.SelectStateText);
                // The select shows whatever the shared filter object holds, so a change made to it
                // elsewhere appears on the next render.
                itemBuilder.AddComponentParameter(9, nameof(MudSelect<string>.Value), Props.CurrentFilterValues.StateK);
                // Binding with this as the receiver makes the component re-render after the
                // handler runs.
                itemBuilder.AddComponentParameter(10, nameof(MudSelect<string>.ValueChanged), EventCallback.Factory.Create<string>(this, OnStateChange));
                itemBuilder.AddComponentParameter(11, nameof(MudSelect<string>.Variant), Variant.Outlined);
                itemBuilder.AddComponentParameter(12, nameof(MudSelect<string>.AnchorOrigin), Origin.BottomCenter);
                itemBuilder.AddComponentParameter(13, nameof(MudSelect<string>.Adornment), Adornment.None);
                itemBuilder.AddComponentParameter(14, nameof(MudSelect<string>.Clearable), true);
                itemBuilder.AddComponentParameter(15, nameof(MudSelect<string>.Disabled), Props.Disabled);
                itemBuilder.AddAttribute(16, nameof(MudSelect<string>.ChildContent), (RenderFragment)(optionsBuilder =>
                {
                    // Each iteration reuses sequence numbers 17–20, which is valid in a loop.
                    // There is no key, so the options are matched by position when the list
                    // changes.
                    foreach (var state in StateData.Data)
                    {
                        optionsBuilder.OpenComponent<MudSelectItem<string>>(17);
                        // The key is turned into a string to match the select's string type, and
                        // OnStateChange receives this string.
                        optionsBuilder.AddComponentParameter(18, nameof(MudSelectItem<string>.Value), state.Key.ToString());
                        optionsBuilder.AddAttribute(19, nameof(MudSelectItem<string>.ChildContent), (RenderFragment)(textBuilder =>
                        {
                            textBuilder.AddContent(20, state.Value);
                        }));
                        optionsBuilder.CloseComponent();
                    }
                }));
                itemBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(21, "\r\n\r\n    ");

            gridBuilder.OpenComponent<MudItem>(22);
            gridBuilder.AddComponentParameter(23, nameof(MudItem.xs), 12);
            gridBuilder.AddComponentParameter(24, nameof(MudItem.md), 4);
            gridBuilder.AddAttribute(25, nameof(MudItem.ChildContent), (RenderFragment)(itemBuilder =>
            {
                itemBuilder.OpenComponent<MudSelect<int?>>(26);
                itemBuilder.AddComponentParameter(27, nameof(MudSelect<int?>.Label), PageContents.SelectOfficeText);
                itemBuilder.AddComponentParameter(28, nameof(MudSelect<int?>.Value), Props.CurrentFilterValues.OfficeLevelK);
                itemBuilder.AddComponentParameter(29, nameof(MudSelect<int?>.ValueChanged), EventCallback.Factory.Create<int?>(this, OnOfficeChange));
                itemBuilder.AddComponentParameter(30, nameof(MudSelect<int?>.Variant), Variant.Outlined);
                itemBuilder.AddComponentParameter(31, nameof(MudSelect<int?>.AnchorOrigin), Origin.BottomCenter);
                itemBuilder.AddComponentParameter(32, nameof(MudSelect<int?>.Adornment), Adornment.None);
                itemBuilder.AddComponentParameter(33, nameof(MudSelect<int?>.Clearable), true);
                itemBuilder.AddComponentParameter(34, nameof(MudSelect<int?>.Dense), true);
                itemBuilder.AddComponentParameter(35, nameof(MudSelect<int?>.Disabled), Props.Disabled);
                // The office options are moved into a separate method using sequence numbers
                // 37–48. That is why the next sibling here resumes at 49.
                itemBuilder.AddAttribute(36, nameof(MudSelect<int?>.ChildContent), new RenderFragment(OfficeLevelOptions));
                itemBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(49, "\r\n\r\n    ");

            gridBuilder.OpenComponent<MudItem>(50);
            gridBuilder.AddComponentParameter(51, nameof(MudItem.xs), 12);
            gridBuilder.AddComponentParameter(52, nameof(MudItem.md), 4);
            gridBuilder.AddAttribute(53, nameof(MudItem.ChildContent), (RenderFragment)(itemBuilder =>
            {
                itemBuilder.OpenComponent<MudSelect<int?>>(54);
                itemBuilder.AddComponentParameter(55, nameof(MudSelect<int?>.Label), PageContents.SelectElectionYearText);
                itemBuilder.AddComponentParameter(56, nameof(MudSelect<int?>.Value), Props.CurrentFilterValues.ElectionYear);
                itemBuilder.AddComponentParameter(57, nameof(MudSelect<int?>.ValueChanged), EventCallback.Factory.Create<int?>(this, OnElectionYearChange));
                itemBuilder.AddComponentParameter(58, nameof(MudSelect<int?>.Variant), Variant.Outlined);
                itemBuilder.AddComponentParameter(59, nameof(MudSelect<int?>.AnchorOrigin), Origin.BottomCenter);
                itemBuilder.AddComponentParameter(60, nameof(MudSelect<int?>.Adornment), Adornment.None);
                itemBuilder.AddComponentParameter(61, nameof(MudSelect<int?>.Clearable), true);
                itemBuilder.AddComponentParameter(62, nameof(MudSelect<int?>.Dense), true);
                itemBuilder.AddComponentParameter(63, nameof(MudSelect<int?>.Disabled), Props.Disabled);
                itemBuilder.AddAttribute(64, nameof(MudSelect<int?>.ChildContent), (RenderFragment)(optionsBuilder =>
                {
                    // Range(2012, currentYear − 2011) yields every year from 2012 to the current
                    // one inclusive. For example, with a current year three past 2012 the count is
                    // 4, giving 2012, 2013, 2014 and 2015. Reverse then lists the newest year
                    // first.
                    foreach (var electionYear in Enumerable.Range(2012, DateTime.Now.Year - 2011).Reverse())
                    {
                        optionsBuilder.OpenComponent<MudSelectItem<int?>>(65);
                        // The value is cast to int? so it matches the select's type parameter.
                        // OnElectionYearChange receives this nullable year.
                        optionsBuilder.AddComponentParameter(66, nameof(MudSelectItem<int?>.Value), (int?)electionYear);
                        optionsBuilder.AddAttribute(67, nameof(MudSelectItem<int?>.ChildContent), (RenderFragment)(textBuilder =>
                        {
                            textBuilder.AddContent(68, electionYear);
                        }));
                        optionsBuilder.CloseComponent();
                    }
                }));
                itemBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// The office select's options, loaded from the server: the loading item while the office
    /// levels are fetched, then one item per office level.
    /// </summary>
    private void OfficeLevelOptions(RenderTreeBuilder builder)
    {
        // The server select owns loading. This method only supplies the request, a template for
        // the loaded items and a template for the loading state.
        builder.OpenComponent<IVG_MudServerSelect>(37);
        builder.AddComponentParameter(38, nameof(IVG_MudServerSelect.ServiceRequestObject), _getOfficeLevelsRequest);
        // The method group is cast so that its signature matches the ChildContent template type
        // expected by the server select.
        builder.AddComponentParameter(39, nameof(IVG_MudServerSelect.ChildContent), (RenderFragment<IEnumerable<OfficeLevelResponse>>)OfficeLevelItems);
        // While the fetch is running this template is shown in place of the office items.
        builder.AddComponentParameter(40, nameof(IVG_MudServerSelect.SelectLoadingProgressIndicatorTemplate), (RenderFragment)OfficeLevelsLoading);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds one MudSelectItem per office level, with its key as the value and its Value text as
    /// the label. Sequence numbers 41–44 repeat on each iteration.
    /// </summary>
    private static RenderFragment OfficeLevelItems(IEnumerable<OfficeLevelResponse> officeLevels) => builder =>
    {
        // The office level whose key is 1 is always left out of the options.
        foreach (var officeLevel in officeLevels.Where(o => o.OfficeLevelK != 1))
        {
            builder.OpenComponent<MudSelectItem<int?>>(41);
            // The key is cast to int? to match the select's type, so choosing this item passes the
            // key to OnOfficeChange.
            builder.AddComponentParameter(42, nameof(MudSelectItem<int?>.Value), (int?)officeLevel.OfficeLevelK);
            builder.AddAttribute(43, nameof(MudSelectItem<int?>.ChildContent), (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(44, officeLevel.Value);
            }));
            builder.CloseComponent();
        }
    };

    /// <summary>
    /// Puts a single item with no value into the list to hold the shared loading view, so the
    /// loading state still looks like a list entry.
    /// </summary>
    private static void OfficeLevelsLoading(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSelectItem<int?>>(46);
        builder.AddAttribute(47, nameof(MudSelectItem<int?>.ChildContent), (RenderFragment)(itemBuilder =>
        {
            itemBuilder.OpenComponent<DefaultLoadingView>(48);
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
