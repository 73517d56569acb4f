using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components.VoterGuide.Candidate;
using jaldeRia.Client.Const;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate;

public static class CandidateHelper
{
    /// <summary>
    /// Helper method to obtain the full URL/Route for a candidate
    /// </summary>
    /// <param name="candidate">candidate data</param>
    /// <param name="race">race data</param>
    /// <param name="election">election data</param>
    public static string GetCandidateProfileURL(VgFinalRaceCandidateRecord candidate, VgFinalRaceRecord race, VgFinalElectionRecord election, string QSSuffix = "")
    {
        // An ElecK below 10000 builds the normal route; 10000 or above builds the preview route.
        if(election.ElecK < 10000)
        {
            return PageRoute.GetCandidateRaceElectionRoute(candidate.CanK, race.RaceK, election.ElecK);
        }
        else
        {
            // The "?" is always appended, so an empty suffix leaves the URL ending in "?".
            return PageRoute.GetCandidatePreviewCanRaceElecRoute(candidate.CanK, race.RaceK, election.ElecK) + "?" + QSSuffix;
        }
    }
    /// <summary>
    /// Helper method to decide whether the state code will display for a candidate
    /// </summary>
    /// <param name="race">race data</param>
    /// <param name="election">election data</param>
    public static string GetCandidateState(VgFinalRaceRecord race, VgFinalElectionRecord election)
    {
        var ret = "";
        // Races with OfficeLevelK 5 get an empty string and no state label.
        if (race.OfficeLevelK != 5)
        {
            // The result is "| " followed by the abbreviation, so callers can append it directly
            // after other text.
            ret = "| " + election.USState.Abbrev;
        }

        return ret;
    }
    /// <summary>
    /// Helper method to decide whether the state code will display for a candidate
    /// </summary>
    /// <param name="race">race data</param>
    /// <param name="election">election data</param>
    public static string GetCandidateState(RaceModel race, ElectionModel election)
    {
        var ret = "";
        if (race.OfficeLevelK != 5)
        {
            // This overload shows the state's Text rather than an abbreviation.
            ret = "| " + election.USState.Text;
        }

        return ret;
    }
    /// <summary>
    /// Helper method to add the build the style for the Winner status chip - used in Text and BG colors for winners
    /// </summary>
    /// <param name="bgColor">hex string</param>
    public static string GetWinnerStatusChipStyle(string bgColor)
    {
        // The color is inserted as given, without checks, so "#123456" gives
        // "background-color:#123456;color:#eeeeee".
        return "background-color:" + bgColor + ";color:#eeeeee";
    }
}
