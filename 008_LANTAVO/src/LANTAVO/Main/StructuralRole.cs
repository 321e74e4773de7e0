/*
 * Tags structural members with codes 0 to 4 and NotDefined as 99; an unset default value reads as
 * Kiris.
 */
namespace LANTAVO.Main
{
    public enum StructuralRole
    {
        Kiris = 0,
        Doseme = 1,
        Kolon = 2,
        Perde = 3,
        Temel = 4,
        NotDefined = 99,
    }
}
