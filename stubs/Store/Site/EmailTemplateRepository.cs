// Stand-in for the maker's data library (IVG.Data.Repositories.VG.EmailTemplateRepository): the
// email templates, read from the in-memory store.

using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class EmailTemplateRepository : IEmailTemplateRepository
{
    private readonly DataStore _store;

    public EmailTemplateRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The template with the key; null when there is none.</summary>
    public Task<EmailTemplateModel> GetByID(int emailTemplateK)
    {
        lock (_store.Sync)
        {
            var row = _store.EmailTemplates.FirstOrDefault(x => x.EmailTemplateK == emailTemplateK);
            return Task.FromResult(row == null ? null! : new EmailTemplateModel { Subj = row.Subj, Body = row.Body });
        }
    }
}
