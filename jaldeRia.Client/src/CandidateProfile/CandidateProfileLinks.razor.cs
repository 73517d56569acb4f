/*
 * Supplies the data for a candidate's contact links from the published candidate model. ShowLinks
 * decides whether any links exist, GetWebsites picks and orders the website links, and GetTitle
 * labels each one. GetPhones and GetEmails collect the public and office values, dropping an
 * office value that matches the public one.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VgFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.CandidateProfile;
public partial class CandidateProfileLinks
{
    [Parameter, EditorRequired]
    public required PublishedCandidateModel PubCandidate { get; set; }


    private bool ShowLinks()
    {
        var show = false;
        // Any exception while reading the links, such as from a null Candidate, leaves the result
        // false.
        try
        {
            show = PubCandidate.Candidate.Links != null && PubCandidate.Candidate.Links.Count > 0;
        }
        catch (Exception e)
        {
            var msg = e.Message;
        }
        return show;
    }

    private List<CandidateUrlTypeLinkModel> GetWebsites()
    {
        // Matches "website" anywhere in the type name, ignoring case, and sorts by the type's
        // SortOrder.
        var websites = PubCandidate.Candidate.Links
            .Where(x => x.UrlType.UrlTypeName.ToLower().Contains("website"))
            .OrderBy(x => x.UrlType.SortOrder)
            .ToList();

        return websites;
    }

    private string GetTitle(CandidateUrlTypeLinkModel link)
    {
        // Produces text of the form "{FullName} on {UrlTypeName}", with the link type's name as
        // the second part.
        return $"{PubCandidate.Candidate.FullName} on {link.UrlType.UrlTypeName}";
    }

    private List<string> GetPhones()
    {
        // The public phone comes first. The office phone is added only when it is non-empty and
        // differs from the public one ignoring case, so "A" and "a" give one entry.
        var phones = new List<string>();
        if (!PubCandidate.Candidate.PublicPhone.IsNullOrEmpty())
        {
            phones.Add(PubCandidate.Candidate.PublicPhone);
        }
        if (!PubCandidate.Candidate.OfficePhone.IsNullOrEmpty() && PubCandidate.Candidate.OfficePhone.ToLower() != PubCandidate.Candidate.PublicPhone?.ToLower())
        {
            phones.Add(PubCandidate.Candidate.OfficePhone);
        }

        return phones;
    }

    private List<string> GetEmails()
    {
        // Same rule as phones: public first, then the office address only if it differs from the
        // public one ignoring case.
        var emails = new List<string>();
        if (!PubCandidate.Candidate.PublicEmail.IsNullOrEmpty())
        {
            emails.Add(PubCandidate.Candidate.PublicEmail);
        }
        if (!PubCandidate.Candidate.OfficeEmail.IsNullOrEmpty() && PubCandidate.Candidate.OfficeEmail.ToLower() != PubCandidate.Candidate.PublicEmail?.ToLower())
        {
            emails.Add(PubCandidate.Candidate.OfficeEmail);
        }

        return emails;
    }
}
