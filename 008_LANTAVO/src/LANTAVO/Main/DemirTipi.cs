/*
 * Names bar kinds by fixed integer codes. Most kinds come as L, plain and R triples with
 * consecutive values; for example, UstIlaveL, UstIlave and UstIlaveR are 10, 11 and 12.
 */
namespace LANTAVO.Main
{
    public enum DemirTipi
    {
        /// <summary>
        /// Undefined is 500, so an unset default value of 0 reads as MontajL, not Undefined.
        /// </summary>
        Undefined = 500,
        MontajL = 0,
        Montaj = 1,
        MontajR = 2,
        MontajFull = 3,
        AciklikL = 4,
        Aciklik = 5,
        AciklikR = 6,
        AciklikFull = 7,
        Govde = 8,
        UstIlaveL = 10,
        UstIlave = 11,
        UstIlaveR = 12,
        AltIlaveL = 13,
        AltIlave = 14,
        AltIlaveR = 15,
        Etriye = 16,
        Ciroz = 17,
        SerbestEtriye = 18,
    }
}
