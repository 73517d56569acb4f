/*
 * Lists the kinds of section a ballot measure detail view distinguishes.
 */
namespace jaldeRia.Client.Components.BallotMeasure;

public enum BallotMeasureDetailSectionTypes
{
    BallotLanguage,
    WhatItMeans,
    Arguments,
    Endorsements,
    FinancialBacking,
    
    OtherInformation,
}
