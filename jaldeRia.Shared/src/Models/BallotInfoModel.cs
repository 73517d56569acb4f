/*
 * Combines a created election and a published election record into one view of ballot details.
 * Most getters take the published record's value first, then fall back to the created model, then
 * to a default.
 */
using IVG.Data.Models.VG;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Shared.Models;

public class BallotInfoModel
{
    /// <summary>
    /// Unlike the other getters, this one prefers the created election's state. With neither
    /// election set, it returns a new, empty USStateModel.
    /// </summary>
    public USStateModel USState
    { get { return CreatedElection?.USState ?? this.PublishedElection?.USState ?? new USStateModel(); } }

    public ElectionModel? CreatedElection { get; set; }
    public VgFinalElectionRecord? PublishedElection { get; set; }
    public string?    StateK          { get { return PublishedElection?.StateK  ?? CreatedElection?.StateK; } }
    public int?       ElecK           { get { return PublishedElection?.ElecK   ?? CreatedElection?.ElecK; } }
    public DateTime?  ElectionDay     { get { return PublishedElection?.ElecDay ?? CreatedElection?.ElecDay; } }
    public string LongName            { get { return PublishedElection?.Text      ?? CreatedElection?.Text ?? ""; } }
    public string ShortName           { get { return PublishedElection?.ShortName ?? CreatedElection?.ShortName ?? ""; } }
    public bool      IsSpecial        { get { return PublishedElection?.IsSpecial ?? CreatedElection?.IsSpecial ?? false; } }
    public ElecDisplayType ElecDisplayType { get; set; }
    /// <summary>
    /// With no published election the key falls back to 99, which is cast to ElecPublishType
    /// whether or not that enum defines a member for it.
    /// </summary>
    public ElecPublishType ElecPublishType { get { return (ElecPublishType)(PublishedElection?.ElecPublishTypeK ?? 99); } }
}
