namespace jaldeRia.Client.Const;
/// <summary>
/// Represents a set of available Postcard Routes/URL ending strings
/// </summary>

public record PostcardRoutes
{

    #region FIELDS
    /// <summary>
    /// Postcard 1 Page.
    /// </summary>
    public const string Constitution = "/Constitution/{PostCardMailingAddressK:int?}"; // Standard Base Syntax


    /// <summary>
    /// Postcard 2 Page.
    /// </summary>
    public const string Engagement = "/Engagement/{PostCardMailingAddressK:int?}"; // Standard Base Syntax

    #endregion FIELDS

}
