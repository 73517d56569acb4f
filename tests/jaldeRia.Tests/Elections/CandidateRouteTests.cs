/*
 * Calls the election API client resolved from SiteApiFactory and checks candidate data against the
 * seed data: published candidates with their race, election and grade, profile sections,
 * translated questionnaire answers and notes, the grade list and partner endorsements. Nearly
 * every candidate request goes through Request, which fixes race 1011 and election 101 and asks
 * for the race's election to be included, so only the candidate key and culture change between
 * calls. The services return sequences that the tests unwrap with Single, which fails unless
 * exactly one item comes back.
 */
using jaldeRia.Tests.Site;
using jaldeRia.Shared.Services.CandidateGrades;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.Lookup;

namespace jaldeRia.Tests.Elections;

public class CandidateRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets its own client resolved
    /// from the shared factory.
    /// </summary>
    private readonly IApiElectionService _elections = factory.Get<IApiElectionService>();

    /// <summary>
    /// IncludeProperties asks for the race's election navigation, which the first test reads
    /// through candidate.Race.Election.
    /// </summary>
    private static GetCandidateRequest Request(int canK, string culture = "en-US") =>
        new() { CanK = canK, RaceK = 1011, ElecK = 101, CultureInfoK = culture, IncludeProperties = "RaceF.ElecKNavigation" };

    [Fact]
    public async Task PublishedCandidateComesWithRaceElectionPartyAndGrade()
    {
        var candidate = (await _elections.GetPublishedCandidates(Request(10011))!).Single().Candidate;

        Assert.Equal(("Thomas Brandt", "REP", "Governor"), (candidate.FullName, candidate.PartyK, candidate.Race!.Text));
        Assert.Equal(("WI", "2026 General Election"), (candidate.Race.Election!.StateK, candidate.Race.Election.ShortName));
        // The display grade must carry the same key as the candidate's own GradeK.
        Assert.Equal(candidate.GradeK, candidate.DisplayGrade!.GradeK);
        Assert.Equal("Winner", candidate.WinnerStatus.Value);
    }

    [Fact]
    public async Task ProfileSectionsAreBuiltFromTheResearch()
    {
        var background = (await _elections.GetCandidateProfileBackgroundAsync(Request(10011))).Single();
        var scorecards = (await _elections.GetCandidateProfileScorecardAsync(Request(10012))).Single();
        var endorsements = (await _elections.GetCandidateProfileEndorsementAsync(Request(10011))).Single();
        var contributions = (await _elections.GetCandidateProfileContributionAsync(Request(10012))).Single();
        // Candidate 10013 has no endorsement research, so its endorsement section comes back with
        // HaveEndorsements false rather than missing.
        var withoutResearch = (await _elections.GetCandidateProfileEndorsementAsync(Request(10013))).Single();

        Assert.Contains("Rotary Club", background.BgAffilOrgs);
        Assert.True(scorecards.HaveScorecards);
        // Each tuple compares three counts at once, so a failure shows all three values side by
        // side.
        Assert.Equal((2, 1, 1), (endorsements.EndorseConsCount, endorsements.EndorseOtherCount, endorsements.EndorseFrCanCount));
        Assert.Equal((2, 1, 1), (contributions.DonToLib, contributions.DonToCons, contributions.DonFrLib));
        Assert.False(withoutResearch.HaveEndorsements);
    }

    [Fact]
    public async Task QuestionnaireAndNotesAreTranslatedAndNotesFollowTheirSection()
    {
        var questionnaire = (await _elections.GetCandidateQuestionnaireAsync(Request(10011, "es-US"))).Single();
        var otherInformation = (await _elections.GetCandidateNotesAsync(Request(10011, "es-US"))).Single();
        // This request names no culture but picks note section 13, so only that section's single
        // note comes back, and in English.
        var financial = (await _elections.GetCandidateNotesAsync(new GetCandidateRequest { CanK = 10011, NoteSectionK = 13 })).Single();

        var first = questionnaire.CandidateQuestions.First();
        // The category stays in English while the answer is in Spanish, so here only the answers
        // are translated.
        Assert.Equal(("Life & Family", "Muy de acuerdo"), (first.Category.Value, first.Answer));
        Assert.Equal(2, otherInformation.Notes.Count);
        Assert.StartsWith("Thomas Brandt no devolvió", otherInformation.Notes[0].Note);
        Assert.Equal("Statement of economic interests, 2026.", financial.Notes.Single().Note);
    }

    [Fact]
    public async Task GradesAreListedInTheirOrderAndNamedInTheCulture()
    {
        var grades = await factory.Get<IApiCandidateGradeService>().GetCandidateGrades(new GetCandidateGradesRequest { CultureInfoK = "es-US" });
        // The lookup is called with an empty culture; Meaning then picks the Spanish text from
        // each returned model.
        var models = await factory.Get<IApiLookupService>().GetCandidateGrades("");

        // Comparing the list with itself sorted by SortOrder proves the service already returns
        // the grades in that order.
        Assert.Equal(grades.OrderBy(g => g.SortOrder).Select(g => g.GradeK), grades.Select(g => g.GradeK));
        Assert.Equal("Conservador", grades.Single(g => g.GradeK == 70).Text);
        Assert.Equal("Muy conservador", models!.Single(g => g.GradeK == 80).Meaning("es-US"));
    }

    [Fact]
    public async Task PartnerEndorsementFollowsThePartnersEndorsedCandidates()
    {
        // Both the endorsed and the not endorsed candidate come from the store, so the test
        // follows the seed data; First throws if no partner endorses anyone or every published
        // candidate is endorsed.
        var partner = factory.Store.Partners.First(p => p.EndorsedCanKs.Count > 0);
        var notEndorsed = factory.Store.PublishedCandidates.Select(c => c.CanK).First(k => !partner.EndorsedCanKs.Contains(k));

        Assert.True(await _elections.IsCandidateEndorsedByPartner(new GetIsPartnerEndorsedRequest { PartnerK = partner.PartnerK, CanK = partner.EndorsedCanKs[0] }));
        Assert.False(await _elections.IsCandidateEndorsedByPartner(new GetIsPartnerEndorsedRequest { PartnerK = partner.PartnerK, CanK = notEndorsed }));
    }
}
