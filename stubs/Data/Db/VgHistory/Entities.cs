// Stand-in for the maker's data library (IVG.Data.Db.VgHistory): the entities (table rows) of what
// visitors leave behind (voters, subscribers, pending subscriber changes), which the repositories
// filter with expressions over them.

namespace IVG.Data.Db.VgHistory;

/// <summary>A voter (one browser's visitor record).</summary>
public class VoterT
{
    public int VoterK { get; set; }
    public string? Email { get; set; }
}

/// <summary>An email-list subscriber.</summary>
public class EmailListSubscriberT
{
    public int EmailListSubscriberK { get; set; }
    public string? EmailAddress { get; set; }
}

/// <summary>A subscriber's change that waits for the subscriber's confirmation.</summary>
public class EmailListSubscriberUpdatePendingT
{
    public int EmailListSubscriberUpdatePendingK { get; set; }
}
