/*
 * Tags a drawing's role with fixed codes; an unset default value of 0 reads as Gorunus, not
 * NotDefined.
 */
namespace LANTAVO.Main
{
    public enum DwgRole
    {
        Gorunus = 0,
        Kesit = 1,
        Plan = 2,
        NotDefined = 99,
    }
}
