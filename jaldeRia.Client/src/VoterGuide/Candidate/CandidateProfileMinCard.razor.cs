/*
 * Renders a compact, elevated candidate card that places a photo beside a column holding the name
 * with a set of profile links, followed by party and state. Election, race and candidate all come
 * from cascading values rather than parameters, so the card relies on ancestors supplying them
 * before it renders. The header row turns the race candidate record into a PublishedCandidateModel
 * through GetPublishedCandidate and passes it to CandidateProfileLinks. GetTopLinks narrows that
 * model's links to campaign websites followed by at most one Facebook link.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.CandidateProfile;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;

using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate;

public class CandidateProfileMinCard : IVG_ComponentBase
{

    [CascadingParameter]
    private VoterGuideModel _voterGuide { get; set; }

    [CascadingParameter] 
    private VgFinalElectionRecord _election { get; set; }
    [CascadingParameter] 
    private VgFinalRaceRecord _race { get; set; }
    /// <summary>
    /// The candidate is matched by type from an ancestor's cascading value, so the nearest
    /// VgFinalRaceCandidateRecord above this card decides which candidate it shows.
    /// </summary>
    [CascadingParameter] 
    private VgFinalRaceCandidateRecord _candidate { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Row", true);
        builder.AddComponentParameter(2, "Class", "bg-color-white pa-4 mud-elevation-5");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildCardContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Sequence numbers continue from BuildRenderTree (0 to 3) through this method (4 to 13) and
    /// into BuildCandidateDetails (14 onward), so each frame keeps a stable number across renders.
    /// </summary>
    private void BuildCardContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudImage>(4);
        builder.AddComponentParameter(5, "Class", "rounded-lg");
        builder.AddComponentParameter(6, "Src", _candidate.PhotoUrl);
        builder.AddComponentParameter(7, "Width", (int?)142);
        builder.AddComponentParameter(8, "Height", (int?)142);
        builder.AddComponentParameter(9, "UserAttributes", new Dictionary<string, object> { ["loading"] = "lazy" });
        builder.CloseComponent();
        builder.AddMarkupContent(10, "\r\n     ");

        builder.OpenComponent<MudStack>(11);
        builder.AddComponentParameter(12, "Spacing", 0);
        builder.AddAttribute(13, "ChildContent", (RenderFragment)BuildCandidateDetails);
        builder.CloseComponent();
    }

    private void BuildCandidateDetails(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(14);
        builder.AddComponentParameter(15, "Row", true);
        // The header fragment places the name and the links side by side. GetPublishedCandidate is
        // called inside it, so a new model is built each time the header renders.
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<IVG_Text>(17);
            header.AddComponentParameter(18, "Typo", Typo.h5);
            header.AddAttribute(19, "ChildContent", (RenderFragment)(name =>
            {
                name.OpenElement(20, "strong");
                name.AddAttribute(21, "class", "color-primary-900");
                name.AddContent(22, _candidate.FullName);
                name.CloseElement();
            }));
            header.CloseComponent();
            header.AddMarkupContent(23, "\r\n            ");

            header.OpenComponent<CandidateProfileLinks>(24);
            header.AddComponentParameter(25, "PubCandidate", GetPublishedCandidate());
            header.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(26, "\r\n        ");

        builder.OpenComponent<IVG_Text>(27);
        builder.AddComponentParameter(28, "Typo", Typo.body1);
        builder.AddAttribute(29, "ChildContent", (RenderFragment)(party =>
        {
            // Party text, a single space, then the state text that CandidateHelper derives from
            // the cascaded race and election.
            party.AddContent(30, _candidate.PoliticalParty.Text);
            party.AddContent(31, " ");
            party.AddContent(32, CandidateHelper.GetCandidateState(_race, _election));
        }));
        builder.CloseComponent();
    }


    /// <summary>
    /// The model starts empty so that if reading the record or filtering its links throws, the
    /// caller still gets a non-null model without any of the record's values. For example, a null
    /// Links list makes Where throw.
    /// </summary>
    PublishedCandidateModel GetPublishedCandidate()
    {
        PublishedCandidateModel candidate = new();
        try
        {

            candidate = new PublishedCandidateModel
            {
                Candidate = new CandidateModel
                {
                    CanK = _candidate.CanK,
                    ElecK = _candidate.ElecK,
                    First = _candidate.First,
                    Last = _candidate.Last,
                    FullName = _candidate.FullName,
                    Links = GetTopLinks(_candidate),
                }
            };
        }
        catch (Exception ex)
        {
            string msgs = ex.Message;
        }

        return candidate;
    }


  
    /// <summary>
    /// Type names are matched case-insensitively through ToLower. Every link named "campaign
    /// website" is kept in its original order, then only the first "facebook" link is appended. For
    /// links typed Facebook, Campaign Website, Facebook, CAMPAIGN WEBSITE, the result is Campaign
    /// Website, CAMPAIGN WEBSITE, then the first Facebook. Links of any other type are dropped, and
    /// an empty input gives an empty list. A link with a null UrlType or name throws here, and
    /// GetPublishedCandidate catches it.
    /// </summary>
    private List<CandidateUrlTypeLinkModel> GetTopLinks(VgFinalRaceCandidateRecord candidate)
    {
        List<CandidateUrlTypeLinkModel> links = [];

        List<CandidateUrlTypeLinkModel> orgLinks = candidate.Links.Where(x => x.UrlType.UrlTypeName.ToLower().Equals("campaign website")).ToList();
        if (orgLinks != null)
        {
            links.AddRange(orgLinks);
        }

        CandidateUrlTypeLinkModel facebookLink = candidate.Links.Where(x => x.UrlType.UrlTypeName.ToLower().Equals("facebook")).FirstOrDefault();
        if (facebookLink is not null)
        {
            links.Add(facebookLink);
        }

        return links;
    }

}
