// Stand-in for the outside CRM (its donation and sign-up forms): the forms are read from the
// in-memory store, and a lead that the CRM's embedded sign-up form reports is recorded in the
// store.

using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Libs.Crm;

public interface ICrmService
{
    /// <summary>The form of the kind with the title, year and edition (texts compared without
    /// regard to case or surrounding spaces; no edition matches an empty one); null when there is
    /// none.</summary>
    Task<CrmFormModel?> GetFormAsync(CrmFormType formType, string? title, string? year, string? edition);

    /// <summary>Records a lead: the email of the person who filled in the embedded sign-up form,
    /// with the voter, reference and partner the page passed along. Returns the lead's key.</summary>
    Task<int> RecordLeadAsync(int? voterK, string? email, string? reference, string? partnerK);
}

public class CrmService : ICrmService
{
    private readonly DataStore _store;

    public CrmService(DataStore store)
    {
        _store = store;
    }

    public Task<CrmFormModel?> GetFormAsync(CrmFormType formType, string? title, string? year, string? edition)
    {
        lock (_store.Sync)
        {
            var row = _store.CrmForms.FirstOrDefault(x => x.FormType == formType
                                                          && Same(x.Title, title)
                                                          && Same(x.Year, year)
                                                          && Same(x.Edition, edition));
            return Task.FromResult(row == null
                ? null
                : new CrmFormModel
                {
                    Title = row.Title,
                    Year = row.Year,
                    Edition = row.Edition,
                    FormID = row.FormID,
                    WidgetID = row.WidgetID,
                    ForwardToUrl = row.ForwardToUrl,
                });
        }
    }

    public Task<int> RecordLeadAsync(int? voterK, string? email, string? reference, string? partnerK)
    {
        var address = (email ?? "").Trim();
        if (!EmailUtil.IsValidEmail(address))
        {
            throw new ArgumentException($"The lead's email address \"{address}\" is not an email address.", nameof(email));
        }

        lock (_store.Sync)
        {
            var lead = new CrmLeadRow
            {
                CrmLeadK = DataStore.NextKey(_store.CrmLeads, x => x.CrmLeadK),
                VoterK = voterK,
                Email = address,
                Reference = reference?.Trim(),
                PartnerK = partnerK?.Trim(),
                ReceivedUtc = DateTime.UtcNow,
            };
            _store.CrmLeads.Add(lead);
            return Task.FromResult(lead.CrmLeadK);
        }
    }

    private static bool Same(string? a, string? b) =>
        string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
}
