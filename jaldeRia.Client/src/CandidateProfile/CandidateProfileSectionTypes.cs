/*
 * Lists the kinds of section a candidate profile distinguishes.
 */
namespace jaldeRia.Client.Components.CandidateProfile;

public enum CandidateProfileSectionTypes
{
    Biography,
    Scorecards,
    Endorsements,
    Contributions,
    FinancialDocuments,
    OtherInformation,
    Questionnaire,
}
