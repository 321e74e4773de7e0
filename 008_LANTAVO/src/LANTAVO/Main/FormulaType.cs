/*
 * Selects a formula variant by code; values start at 1, so a default value of 0 matches no member.
 */
namespace LANTAVO.Main
{
    public enum FormulaType
    {
        Normal = 1,
        OmitB = 2,
        OmitD = 3,
        OmitCD = 4,
        Circle = 5,
        Helix = 6,
        Chord = 7,
    }
}
