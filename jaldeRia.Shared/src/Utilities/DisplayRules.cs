/*
 * Display helpers for races and elections: a fixed race sort order, race titles with the House
 * prefix removed, election titles with an optional state name, and a rule for showing a
 * candidate's rating card.
 */
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Shared.Utilities
{
    public static class DisplayRules
    {
        /// <summary>
        /// Sorts lazily by election, then office keys, district, suffix, place and finally Text as
        /// the tie-breaker; the sort is stable, so fully equal races keep their input order.
        /// </summary>
        public static IEnumerable<VgFinalRaceRecord> OrderRaces(IEnumerable<VgFinalRaceRecord> races)
        {
            return races
                .OrderBy(x => x.ElecK)
                .ThenBy(x => x.OfficeLevelK)
                .ThenBy(x => x.OfficeSeqK)
                .ThenBy(x => x.OfficeTypeK)
                .ThenBy(x => x.District)
                .ThenBy(x => x.DistrictSuffix)
                .ThenBy(x => x.Place)
                .ThenBy(x => x.Text);
        }
        public static string FormatRaceTitle(VgFinalRaceRecord? race)
        {
            if (race != null)
            {
                // Removes the prefix wherever it occurs: "U.S. House of Representatives - District
                // 4" becomes "District 4".
                return race.Text.Replace("U.S. House of Representatives - ", "");
            }

            return "";
        }
        public static string FormatRaceTitle(string raceTitle)
        {
            return raceTitle.Replace("U.S. House of Representatives - ", "");
        }

        public static string GetElectionTitle(VgFinalElectionRecord election)
        {
            if (election == null)
            {
                return "Election";
            }
            else
            {
                var usState = election.USState?.Text ?? "";
                // A StateK of "--", or a missing state, means no state: "Texas" with "General"
                // gives "Texas General", but with "--" just "General", and Trim drops the leftover
                // space.
                if ((election.USState?.StateK ?? "--") == "--")
                {
                    usState = "";
                }
                return (usState + " " + election.ShortName).Trim();
            }
        }

        public static string GetElectionTitle(string electionStateName = "", string electionStateK = "--", string electionShortName = "")
        {
            if (electionStateK == "--")
            {
                electionStateName = "";
            }
            return (electionStateName + " " + electionShortName).Trim();
        }
        public static bool ShowRatingCard(CandidateModel candidate)
        {
            return candidate.Race.Election.ElecPublishTypeK == 30 || candidate.Race.OfficeLevelK == 5;
        }
    }
}
