/*
 * Renders placeholder cards that fill a race's space while its data loads, choosing the shape of
 * the placeholders from the race and its election. Office level 5 gets two full-width
 * rating-banner placeholders whatever the election's publish type. Any other race switches on the
 * publish type: two research placeholders, two rating placeholders, or four profile cards in the
 * default case. The race is dereferenced with `!` on every render and the election only when the
 * office level is not 5, so the election may be absent for level-5 races.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Race;

public class RaceBanner_Loading : ComponentBase
{
  [CascadingParameter] private VgFinalElectionRecord? _election { get; set; }
  [CascadingParameter] private VgFinalRaceRecord? _race { get; set; }

  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    builder.OpenComponent<MudStack>(0);
    builder.AddComponentParameter(1, "Spacing", 8);
    builder.AddAttribute(2, "ChildContent", (RenderFragment)(stack =>
    {
      stack.OpenComponent<MudGrid>(3);
      stack.AddAttribute(4, "ChildContent", (RenderFragment)(grid =>
      {
        // This check runs before the publish-type switch, and the return exits only the grid's
        // content lambda, so level-5 races never reach the switch and never touch `_election`.
        if (_race!.OfficeLevelK == 5)
        {
          grid.OpenComponent<MudItem>(5);
          grid.AddComponentParameter(6, "xs", 12);
          grid.AddAttribute(7, "ChildContent", (RenderFragment)(item =>
          {
            item.OpenComponent<Candidate.CandidateRatingBanner.CandidateRatingBanner_Loading>(8);
            item.CloseComponent();
          }));
          grid.CloseComponent();
          grid.OpenComponent<MudItem>(9);
          grid.AddComponentParameter(10, "xs", 12);
          grid.AddAttribute(11, "ChildContent", (RenderFragment)(item =>
          {
            item.OpenComponent<Candidate.CandidateRatingBanner.CandidateRatingBanner_Loading>(12);
            item.CloseComponent();
          }));
          grid.CloseComponent();
          return;
        }

        // A null ElecPublishTypeK falls back to Profiles, which has no case of its own, so it
        // lands in default along with any value other than Research or Ratings.
        switch ((ElecPublishType)_election!.ElecPublishTypeK.GetValueOrDefault((int)ElecPublishType.Profiles))
        {
          case ElecPublishType.Research:
            // Each branch uses its own sequence numbers (13-20, 21-28, 29-48), so Blazor's diff
            // can tell which branch produced which frames when the publish type changes between
            // renders.
            grid.OpenComponent<MudItem>(13);
            grid.AddComponentParameter(14, "xs", 12);
            grid.AddAttribute(15, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateResearchBanner_Loading>(16);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            grid.OpenComponent<MudItem>(17);
            grid.AddComponentParameter(18, "xs", 12);
            grid.AddAttribute(19, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateResearchBanner_Loading>(20);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            break;
          // These are the same rating placeholders used by the level-5 path, but they are reached
          // through the switch, so here the election must be present.
          case ElecPublishType.Ratings:
            grid.OpenComponent<MudItem>(21);
            grid.AddComponentParameter(22, "xs", 12);
            grid.AddAttribute(23, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateRatingBanner.CandidateRatingBanner_Loading>(24);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            grid.OpenComponent<MudItem>(25);
            grid.AddComponentParameter(26, "xs", 12);
            grid.AddAttribute(27, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateRatingBanner.CandidateRatingBanner_Loading>(28);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            break;
          default:
            // With xs=12 and lg=6, the four cards stack one per row on small screens and pair up
            // two per row from the lg breakpoint, giving a 2×2 grid.
            grid.OpenComponent<MudItem>(29);
            grid.AddComponentParameter(30, "xs", 12);
            grid.AddComponentParameter(31, "lg", 6);
            grid.AddAttribute(32, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateProfileMinCard_Loading>(33);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            grid.OpenComponent<MudItem>(34);
            grid.AddComponentParameter(35, "xs", 12);
            grid.AddComponentParameter(36, "lg", 6);
            grid.AddAttribute(37, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateProfileMinCard_Loading>(38);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            grid.OpenComponent<MudItem>(39);
            grid.AddComponentParameter(40, "xs", 12);
            grid.AddComponentParameter(41, "lg", 6);
            grid.AddAttribute(42, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateProfileMinCard_Loading>(43);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            grid.OpenComponent<MudItem>(44);
            grid.AddComponentParameter(45, "xs", 12);
            grid.AddComponentParameter(46, "lg", 6);
            grid.AddAttribute(47, "ChildContent", (RenderFragment)(item =>
            {
              item.OpenComponent<Candidate.CandidateProfileMinCard_Loading>(48);
              item.CloseComponent();
            }));
            grid.CloseComponent();
            break;
        }
      }));
      stack.CloseComponent();
    }));
    builder.CloseComponent();
  }
}
