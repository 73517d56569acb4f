using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;

using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.BallotMeasure
{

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
