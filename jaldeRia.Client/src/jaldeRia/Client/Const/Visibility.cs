/*
 * Two-value enum that selects whether something is shown or hidden.
 */
namespace jaldeRia.Client.Const;

public enum Visibility
{
    Show,
    Hide
}
