/*
 * Immutable content record holding the required text strings for the get-involved banner, set once
 * through init accessors.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.GetInvolved;

public class GetInvolvedContent : IContents
{
    /// <summary>
    /// Constant key that identifies this content type.
    /// </summary>
    public const string Id = "GetInvolvedContent";

    #region Banner
    public required string PrayForLeadersTitle { get; init; }
    public required string BecomePanelistTitle { get; init; }
    public required string BecomePartnerTitle  { get; init; }
    public required string ChurchOutreachTitle { get; init; }

    public required string NeighborhoodOutreachTitle { get; init; }

    public required string LearnMoreText { get; init; }
    #endregion

}
