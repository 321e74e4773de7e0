/*
 * Holds two public message strings on a partial static class; each string begins with a newline
 * character.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;
using LANTAVO;

namespace LANTAVO.Kiris
{
    public static partial class KirisHelper
    {
        public const string KIRTXTIN = "\nTanımlanamayan kiriş yazısı!";
        public const string CRAXISNM = "\nÇizgi üzerinde aks ismi bilgisi bulunamadı!";
    }
}
