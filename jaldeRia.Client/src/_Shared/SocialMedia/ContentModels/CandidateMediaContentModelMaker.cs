/*
 * Builds share metadata for a candidate profile page from election data. It reads the candidate,
 * race and election keys from the route and fetches the published candidate with its race and
 * election loaded. The title, keywords and description are formatted from the candidate name, race
 * title, election title and election day. If a key is missing, or the lookup returns no candidate,
 * the default model is returned instead.
 */
using IVG.Data.Models.VG;
using IVG.Data.Services;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Utilities;
using IVG.Libs;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class CandidateMediaContentModelMaker(IElectionService electionService, ILogger<CandidateMediaContentModelMaker> logger)
    : IVoterSiteSocialMediaContentModelMaker
{
    public IEnumerable<string> PageRoutes =>
        new[]
        {
            "/candidate/{CanK:int}/race/{RaceK:int}/election/{eleck:int}",
        };

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        // An absent route value becomes "-1", which parses to the sentinel checked below. The int
        // constraints in the template mean that any value present is an integer.
        var canK = int.Parse(routeData.RouteValues["CanK"]?.ToString() ?? "-1");
        var raceK = int.Parse(routeData.RouteValues["RaceK"]?.ToString() ?? "-1");
        var elecK = int.Parse(routeData.RouteValues["elecK"]?.ToString() ?? "-1");
        if (canK == -1 || raceK == -1 || elecK == -1)
        {
            return await new DefaultSocialMediaContentModelMaker().MakeModel(routeData, cultureInfoK, resetCache);
        }

        // The include string asks for the related election data to be loaded, because the election
        // title and day below are read through can.Race.Election.
        var request = new GetCandidateRequest { RaceK = raceK, CanK = canK, ElecK = elecK, IncludeProperties = "RaceF.ElecKNavigation" };
        request.ClearCache = resetCache;
        var candidate = (await electionService.GetPublishedCandidates(request)).ToList();
        
        // SingleOrDefault gives null for an empty list, which leads to the warning branch. More
        // than one result throws instead, and the head component catches that and uses the default
        // model.
        var can = candidate.SingleOrDefault()?.Candidate;
        if (can == null)
        {
            logger.LogWarning("When trying to make CandidateMediaContentModelMaker with this input: @{request}, it had , it had @{responses} responses, when it should have had one", request, candidate.Count);
            return await new DefaultSocialMediaContentModelMaker().MakeModel(routeData, cultureInfoK, resetCache);
        }
        
        var raceTitle = DisplayRules.FormatRaceTitle(can.Race?.Text ?? "");
        var electionTitle = DisplayRules.GetElectionTitle(LookupStatic.GetUsStateFromStateK(can.Race?.Election?.StateK ?? "").Text ?? "", can.Race?.Election?.StateK ?? "", can.Race?.Election?.ShortName ?? "");
        var electionDate = FormatUtil.CultureFormatDate(can.Race.Election.ElecDay, "en-US");
        
        // Example: a candidate named Jane Doe gets the title "iVG - Jane Doe tordeVik Profile",
        // and the candidate's photo URL becomes the share image.
        return new SocialMediaContentModel
        {
            Title = "iVG - " + can.FullName + " tordeVik Profile",
            Keywords = $"{can.FullName}, {raceTitle}, {electionTitle}",
            Description = $"Candidate for {raceTitle} | {electionTitle} | {electionDate}",
            Image = can.PhotoUrl,
            ImageAlt = can.FullName +  "'s tordeVik Profile Hero",
            TwitterText = can.FullName +  "'s tordeVik Profile"
        };
    }
}
