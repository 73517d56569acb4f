/*
 * Renders one office level of an election guide inside a preview overlay: an alert banner first,
 * then either all of the election's ballot measures or the races at that level, each handed to its
 * own banner through a cascading value. The election, the office level and the preview flag all
 * arrive as cascading parameters, and the render tree is built by hand.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.VoterGuide.BallotMeasure;
using jaldeRia.Client.Components.VoterGuide.Race;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.OfficeLevel;

public class OfficeLevelBanner : IVG_ComponentBase
{
    /// <summary>
    /// When the cascaded level's OfficeLevelK equals this value, the stack lists ballot measures
    /// instead of races.
    /// </summary>
    private const int BallotMeasuresOfficeLevelK = 60;

    [CascadingParameter] private VgFinalElectionRecord _election { get; set; } = default!;
    [CascadingParameter] private PoliticalOfficeLevelModel _officeLevel { get; set; } = default!;

    [CascadingParameter(Name = "IsPreview")]
    private bool _isPreview { get; set; }


    private int key = -1;

    /// <summary>
    /// Sequence numbers are fixed per source position so the renderer can diff one render against
    /// the next; the loops reuse the same numbers for every item, since the position in the source,
    /// not the iteration, defines them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PreviewOverlay>(0);
        builder.AddComponentParameter(1, "IsPreview", _isPreview);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(overlay =>
        {
            overlay.OpenComponent<MudStack>(3);
            overlay.AddComponentParameter(4, "Spacing", 12);
            overlay.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenElement(6, "div");
                stack.AddAttribute(7, "class", "mt-4");
                stack.OpenComponent<AlertBanner>(8);
                stack.AddComponentParameter(9, "Text", GetOfficeLevelAlert());
                stack.CloseComponent();
                stack.CloseElement();

                if (_officeLevel.OfficeLevelK == BallotMeasuresOfficeLevelK)
                {
                    // Measures are not filtered by level here; every measure of the election is
                    // shown, ordered by OfficeSeqK.
                    var measures = _election.BallotMeasures.OrderBy(x => x.OfficeSeqK);
                    foreach (var measure in measures)
                    {
                        // The record is cascaded rather than set as a parameter, so
                        // BallotMeasureBanner must read it as a cascading
                        // VgFinalBallotMeasureRecord.
                        stack.OpenComponent<CascadingValue<VgFinalBallotMeasureRecord>>(10);
                        stack.AddComponentParameter(11, "Value", measure);
                        stack.AddAttribute(12, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<BallotMeasureBanner>(13);
                            item.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }
                }
                else
                {
                    // Only races at this level are kept; ties on each sort key fall through to the
                    // next, ending with Text.
                    var races = _election.Races
                        .Where(x => x.OfficeLevelK == _officeLevel.OfficeLevelK)
                        .OrderBy(x => x.ElecK)
                        .ThenBy(x => x.PrimaryPartyK)
                        .ThenBy(x => x.OfficeLevelK)
                        .ThenBy(x => x.OfficeSeqK)
                        .ThenBy(x => x.OfficeTypeK)
                        .ThenBy(x => x.District)
                        .ThenBy(x => x.DistrictSuffix)
                        .ThenBy(x => x.Place)
                        .ThenBy(x => x.Text);
                    foreach (var race in races)
                    {
                        // As with measures, RaceBanner receives its race as a cascading
                        // VgFinalRaceRecord.
                        stack.OpenComponent<CascadingValue<VgFinalRaceRecord>>(14);
                        stack.AddComponentParameter(15, "Value", race);
                        stack.AddAttribute(16, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<RaceBanner>(17);
                            item.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }
                }
            }));
            overlay.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        if (key == _officeLevel.OfficeLevelK)
            return;

        key = _officeLevel.OfficeLevelK;
    }

    private string GetOfficeLevelAlert()
    {
        // The alert comes from the first matching race in collection order, not the sorted order
        // used above; when no race has this level, such as a level that holds only ballot
        // measures, the banner receives an empty string.
        var office = _election.Races
            .FirstOrDefault(x => x.OfficeLevelK == _officeLevel.OfficeLevelK);

        return office != null
               ? office.OfficeLevelAlert
               : string.Empty;
    }
}
