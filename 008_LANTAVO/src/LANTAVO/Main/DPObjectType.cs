/*
 * Classifies drawn objects by fixed integer codes, with NotDefined set to 99.
 */
namespace LANTAVO.Main
{
    public enum DPObjectType
    {
        Rebar = 0,
        Balon = 1,
        Etriye = 50,
        Ciroz = 51,
        SerbestEtriye = 52,
        NotDefined = 99,
    }
}
