using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;

using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.BallotMeasure
{
    // An earlier set of section kinds under the same name as the enum in
    // BallotMeasureDetailSectionTypes.cs, which the detail page uses; this one stays out of the build.
#if BALLOT_MEASURE_DETAIL_SECTION_TYPES_EARLIER
    #region Enums
    /// <summary>
    /// Kinds of ballot measure detail sections; each value names a section a model entry can stand
    /// for.
    /// </summary>
    public enum BallotMeasureDetailSectionTypes {
        WhatItMeans,
        ArgumentsForAndAgainst,
        Endorsments,
        FinancialBacking,
        FinancialBackingDisclaimer,
        OtherInformation,
        Example,
        Templates
    }
    #endregion
#endif

    /// <summary>
    /// Pairs a section kind with its display text; both members must be set when the object is
    /// created.
    /// </summary>
    public class BallotMeasureDetailSectionModel {
        public required BallotMeasureDetailSectionTypes Id { get; set; }
        public required string Text { get; set; }
    }


    /// <summary>
    /// Localizable strings for the ballot measure page, read by the section components above. Every
    /// string is required at creation.
    /// </summary>
    public class BallotMeasurePageContent: IContents {
        public required string DialogTitle { get; set; }
        public required string ThoseInFavor { get; set; }
        public required string ThoseInOpposition { get; set; }
        public required string TooltipTitle { get; set; }
        public required string Neutral { get; set; }
        public required string BallotLanguage { get; set; }
        public required string WhatItMeans { get; set; }
        public required string ArgumentsForAndAgainst { get; set; }
        public required string Endorsments { get; set; }
        public required string FinancialBacking { get; set; }
        public required string FinancialBackingDisclaimer { get; set; }
        public required string OtherInformation { get; set; }

        /// <summary>
        /// Constant key that identifies this content set.
        /// </summary>
        public const string Id = "BallotMeasurePageContent";
    }
}
