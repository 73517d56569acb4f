// Stand-in for the maker's service library (IVG.Libs.Services): address normalization and the
// sending of email.

using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VgCache;
using IVG.Data.Models.VgLogs;

namespace IVG.Libs.Services;

public interface IAddressService
{
    /// <summary>The address given on one line, split into its parts and normalized; null when
    /// nothing in it can be matched.</summary>
    NormalizedAddressModel? GetNormalizedAddress(string? address);

    /// <summary>Whole addresses that the partly typed address may be, nearest first to the given
    /// "latitude,longitude" when one is given (the address autocomplete).</summary>
    List<string> GetSuggestedAddresses(string? partialAddress, string? latLong);
}

public interface IEmailService
{
    /// <summary>Sends the email described by the log entry and records the entry (with its
    /// recipients) in the email log.</summary>
    Task SendAndLogAsync(Event eventK, LogId logId, UserId userId, string comment, EmailLogModel emailLog);
}
