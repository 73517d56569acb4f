// Stand-in for the maker's data library (IVG.Data.Repositories.VG.IssueArticleRepository): the
// issue articles (where the Bible and the party platforms stand), read from the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class IssueArticleRepository : IIssueArticleRepository
{
    private readonly DataStore _store;

    public IssueArticleRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The matching issue articles in the order of their keys.</summary>
    public Task<IEnumerable<IssueArticleModel>> GetAsync(List<Expression<Func<IssueArticleT, bool>>>? filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var rows = SiteQuery.Where(_store.IssueArticles, row => new IssueArticleT { IssueArticleK = row.IssueArticleK }, filters)
                .OrderBy(x => x.IssueArticleK)
                .Select(ToModel)
                .ToList();
            return Task.FromResult<IEnumerable<IssueArticleModel>>(rows);
        }
    }

    private static IssueArticleModel ToModel(IssueArticleRow row)
    {
        return new IssueArticleModel
        {
            IssueArticleK = row.IssueArticleK,
            HeroImageURL = row.HeroImageURL,
            IconURL = row.IconURL,
            Languages = row.Languages.Select(x => new IssueArticleLanguageModel
            {
                CultureInfoK = x.CultureInfoK,
                TranslationTitleData = Text(x.Title),
                TranslationBodyData = Text(x.Body),
                TranslationBibleVerseData = Text(x.BibleVerse),
                TranslationWhatTheBibleData = Text(x.WhatTheBible),
                TranslationRepublicanPartyPlatformData = Text(x.RepublicanPartyPlatform),
                TranslationDemocraticPartyPlatformData = Text(x.DemocraticPartyPlatform),
            }).ToList(),
        };
    }

    private static TranslationDataModel Text(string? value) => new() { Value = value ?? "" };
}
