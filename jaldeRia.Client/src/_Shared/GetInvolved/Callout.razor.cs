/*
 * Declares five ActType values, numbered from zero in declaration order, so reordering them
 * changes each value's number.
 */
namespace jaldeRia.Client.Components._Shared.GetInvolved;

public enum ActType
{
    Pray,
    Church,
    Neighborhood,
    Panelist,
    Partner
}
