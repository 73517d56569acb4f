// Stand-in for the maker's service library (IVG.Libs): the CrmSyncStatusK values of rows that are
// sent to the CRM.

namespace IVG.Libs;

public static class CrmSyncStatus
{
    /// <summary>The row waits to be sent to the CRM.</summary>
    public const int Waiting = 1;
}
