// Stand-in for the maker's data library (IVG.Data): models shared by the data areas (paged results, published notes, voting districts).

using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

namespace IVG.Data.Models;

/// <summary>
/// One page of a query's results. Pages are numbered from 1.
/// </summary>
public class PagedResults<T>
{
    public IEnumerable<T> Results { get; set; } = Enumerable.Empty<T>();

    /// <summary>
    /// The number of results of the whole query, on every page.
    /// </summary>
    public int TotalCount { get; set; }

    public int Page { get; set; }

    public int PageSize { get; set; }

    /// <summary>
    /// How many pages the whole query fills; 0 when it has no results or no page size.
    /// </summary>
    public int NumPages => PageSize <= 0 ? 0 : (TotalCount + PageSize - 1) / PageSize;
}

/// <summary>
/// A researched note as it is shown: its text, its source and a captured image of the source.
/// </summary>
public class PublishedNote
{
    public PublishedNote()
    {
    }

    public PublishedNote(VgFinalBallotMeasureNoteRecord note)
    {
        Note = note.Note;
        ShowDisclaimer = note.ShowDisclaimer;
        SourceUrl = note.SourceUrl;
        SourceLinkText = note.SourceLinkText;
        Image = note.Image;
        ImageDate = note.ImageDate;
        ImageURL = note.ImageURL;
    }

    public PublishedNote(CandidateNoteModel note)
    {
        Note = note.Note;
        ShowDisclaimer = note.ShowDisclaimer;
        SourceUrl = note.SourceUrl;
        SourceLinkText = note.SourceLinkText;
        Image = note.Image;
        ImageDate = note.ImageDate;
        ImageURL = note.ImageURL;
    }

    public string Note { get; set; } = string.Empty;

    public bool? ShowDisclaimer { get; set; }

    public string? SourceUrl { get; set; }

    public string? SourceLinkText { get; set; }

    public string? Image { get; set; }

    public DateTime? ImageDate { get; set; }

    public string? ImageURL { get; set; }
}

/// <summary>
/// One district an address lies in: the kind of office elected there and the district's name.
/// </summary>
public class VotingDistrictModel
{
    public OfficeType OfficeTypeK { get; set; }

    public string VotingDistrict { get; set; } = string.Empty;
}
