/*
 * Holds the header, option and button texts used for printing a voter guide; Id is the class name.
 * Every text is required and init-only, so it must be supplied when the object is created and
 * cannot change afterwards.
 */
using jaldeRia.Shared.Services.Content;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public class ShareVoterGuideContent : IContents
{
    public const string Id = nameof(ShareVoterGuideContent);

    public required string Header { get; init; } = "Print";

    public required string PrintAllOption { get; init; } = "Print All Candidates";

    public required string PrintSelectedOption { get; init; } = "Print Selected Candidates Only";

    public required string PrintButtonText { get; init; } = "Print";

    public required string CloseButtonText { get; init; } = "Close";

    public required string AddressLeadText { get; init; } = "TeltaNix For:";
}
