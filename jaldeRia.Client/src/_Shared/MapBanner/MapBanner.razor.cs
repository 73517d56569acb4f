/*
 * Loads localized banner contents and research statistics together, then turns the statistics into
 * a per-state coverage dictionary. It passes that dictionary, the contents and the current
 * selection down to the banner's OK view as cascading values. The dictionary and the three
 * coverage counts are computed on the first successful render and cached in fields that later
 * renders and the click handler reuse. Clicking a state selects it, opens a dialog for it, and
 * clears the selection when the dialog closes.
 */
using System.Linq;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.MapBanner.Dialog;
using jaldeRia.Client.Components._Shared.MapBanner.States;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.Stats;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.MapBanner;

public class MapBanner : IVG_ComponentBase
{
    private class Request
    {
        public required ContentRequest ContentRequest;
    }

    /// <summary>
    /// Bundles both fetch results into one context value for the OK view. Stats may hold several
    /// entries, but rendering uses only the one without a Year.
    /// </summary>
    private class Result
    {
        public required MapBannerContents Contents;
        public required IEnumerable<IVG_ResearchStats> Stats;
    }

    /// <summary>
    /// Cascaded under the selected-state name. It is set while a state's dialog is open and is null
    /// otherwise.
    /// </summary>
    public UsState? SelectedState { get; set; }
    private Dictionary<UsState, StateProps>? _allStateProps;
    /// <summary>
    /// The counts are cumulative: the federal count includes statewide and full coverage, and the
    /// statewide count includes full coverage. They stay zero until MakeAllStateProps runs.
    /// </summary>
    private int _federalCoverageCount;
    private int _statewideCoverageCount;
    private int _fullCoverageCount;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Fetch<Result, Request>>(0);
        builder.AddComponentParameter(1, "FetchFunc", (Func<Request, Task<Result>>)FetchData);
        // _request builds a new Request on every read, so each render passes a fresh instance.
        builder.AddComponentParameter(2, "Args", _request);
        builder.AddComponentParameter(3, "OkView", (RenderFragment<Result>)(context => okBuilder =>
        {
            okBuilder.OpenComponent<CascadingValue<MapBannerContents>>(4);
            okBuilder.AddComponentParameter(5, "Value", context.Contents);
            okBuilder.AddComponentParameter(6, "ChildContent", (RenderFragment)(contentsBuilder =>
            {
                contentsBuilder.OpenComponent<CascadingValue<Dictionary<UsState, StateProps>>>(7);
                // The dictionary is built only while _allStateProps is still null, and building it
                // also sets the count fields. Single throws unless exactly one stats entry has no
                // Year.
                contentsBuilder.AddComponentParameter(8, "Value",
                    _allStateProps ?? MakeAllStateProps(context.Stats.Single(s => !s.Year.HasValue)));
                contentsBuilder.AddComponentParameter(9, "Name", PRIVEMEX_Map.AllStatePropsName);
                contentsBuilder.AddComponentParameter(10, "ChildContent", (RenderFragment)(propsBuilder =>
                {
                    propsBuilder.OpenComponent<CascadingValue<UsState?>>(11);
                    propsBuilder.AddComponentParameter(12, "Value", SelectedState);
                    propsBuilder.AddComponentParameter(13, "Name", PRIVEMEX_Map.SelectedStateName);
                    propsBuilder.AddComponentParameter(14, "ChildContent", (RenderFragment)(selectedBuilder =>
                    {
                        // This nested fragment runs after the Value expression above, so the
                        // counts it passes already reflect the built dictionary.
                        selectedBuilder.OpenComponent<MapBannerOkView>(15);
                        selectedBuilder.AddComponentParameter(16, "OnStateChange", (Func<UsState, Task>)HandleStateChange);
                        selectedBuilder.AddComponentParameter(17, "FederalCoverageCount", _federalCoverageCount);
                        selectedBuilder.AddComponentParameter(18, "FullCoverageCount", _fullCoverageCount);
                        selectedBuilder.AddComponentParameter(19, "StatewideCoverageCount", _statewideCoverageCount);
                        selectedBuilder.CloseComponent();
                    }));
                    propsBuilder.CloseComponent();
                }));
                contentsBuilder.CloseComponent();
            }));
            okBuilder.CloseComponent();
        }));
        builder.AddComponentParameter(20, "LoadingView", (RenderFragment)(loadingBuilder =>
        {
            loadingBuilder.OpenComponent<MapBannerLoadingView>(21);
            loadingBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private async Task HandleStateChange(UsState usState)
    {
        // Setting the selection and re-rendering before the dialog opens lets the cascaded
        // SelectedState reach the map while the dialog is shown.
        SelectedState = usState;
        StateHasChanged();

        var dialogParams = new DialogParameters<StateDialog>
        {
            {
                x => x.State, _allStateProps![usState]
            },
        };
        var options = new DialogOptions()
        {
            CloseButton = true,
            CloseOnEscapeKey = true,
            MaxWidth = MaxWidth.ExtraSmall,
            Position = StateData.WestStates.Contains(usState) ? DialogPosition.CenterRight : DialogPosition.CenterLeft
        };

        var dialog = await DialogService.ShowAsync<StateDialog>(null, dialogParams, options);
        // Awaiting the dialog result keeps the state selected until the dialog closes.
        var _ = await dialog.Result;

        SelectedState = null;

        StateHasChanged();
    }

    private Dictionary<UsState, StateProps> MakeAllStateProps(IVG_ResearchStats researchStats)
    {
        // Null entries are dropped from every group. A state is full coverage only when all three
        // race flags are set.
        var fullCoverageStates = researchStats.StateStats
            .Where(s =>
                s != null &&
                s.DoCoverFederalRaces &&
                s.DoCoverStatewideRaces &&
                s.DoCoverStateLegislatureRaces)
            .ToList();

        var statewideOnlyStates = researchStats.StateStats
            .Where(s =>
                s != null &&
                s.DoCoverFederalRaces &&
                s.DoCoverStatewideRaces &&
                !s.DoCoverStateLegislatureRaces)
            .ToList();

        // Federal-only is every remaining non-null state, including states without federal
        // coverage, since the other two groups are removed by reference equality on the same list
        // items.
        var federalOnlyStates = researchStats.StateStats
            .Where(s => s != null)
            .Except(fullCoverageStates)
            .Except(statewideOnlyStates)
            .ToList();

        // ToDictionary throws if two entries parse to the same UsState, whether they fall in one
        // group or in different groups.
        var allStateProps = new Dictionary<UsState, StateProps>()
            .Concat(MakeStatePropsGroup(federalOnlyStates, "state-light-color", StateProps.CoverageOption.FederalOnly))
            .Concat(MakeStatePropsGroup(statewideOnlyStates, "state-medium-color",
                StateProps.CoverageOption.FederalAndStateWide))
            .Concat(MakeStatePropsGroup(fullCoverageStates, "state-dark-color",
                StateProps.CoverageOption.FullCoverage))
            .ToDictionary();
        
        _allStateProps = allStateProps;

        _fullCoverageCount = fullCoverageStates.Count;
        // Example: 10 full, 5 statewide-only and 20 remaining states give full 10, statewide 15
        // and federal 35.
        _statewideCoverageCount = statewideOnlyStates.Count + fullCoverageStates.Count;
        _federalCoverageCount = federalOnlyStates.Count + _statewideCoverageCount;
        
        return allStateProps;
    }

    private IEnumerable<KeyValuePair<UsState, StateProps>> MakeStatePropsGroup(List<USStateElectionDataLiteModel> stateGroup, string colorOption, StateProps.CoverageOption coverage)
    {
        // Select is lazy, so parsing and blurb lookup happen only when the caller's ToDictionary
        // enumerates the group.
        return stateGroup.Select(s =>
        {
            // Enum.Parse is case-sensitive and throws if StateK is neither a UsState name nor a
            // numeric value.
            var parsedUsState = Enum.Parse<UsState>(s.StateK);
            return new KeyValuePair<UsState, StateProps>(parsedUsState, new StateProps
            {
                UsState = parsedUsState,
                OnClick = () => HandleStateChange(parsedUsState),
                StateColor = colorOption,
                Coverage = coverage,
                CoverageBlurb = s.StateCoverageBlurb(AppState.MrCulture)
            });
        });
    }

    private async Task<Result> FetchData(Request request)
    {
        // Both requests start before either is awaited, so they run concurrently. If either
        // faults, WhenAll rethrows and no Result is built.
        var contentTask = ApiContentService.GetContents<MapBannerContents>(request.ContentRequest);
        var statsTask = ApiStatsService.GetResearchStats(new QueryResearchStatsRequest
        {
            Years = [2024]
        });
        await Task.WhenAll([contentTask, statsTask]);
        return new Result
        {
            Contents = contentTask.Result,
            Stats = statsTask.Result
        };
    }

    private Request _request => new()
    {
        ContentRequest = new ContentRequest
        {
            CultureInfoK = AppState.MrCulture,
            ComponentK = nameof(Client.Components._Shared.MapBanner.MapBannerContents)
        }
    };
}
