/*
 * Encodes directions as integers; None is -1, so an unset default value of 0 reads as Left.
 */
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Db = Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.Main
{
    public enum Dir
    {
        Left = 0, Right = 1, None = -1, LeftRight = 2,
        Up = 3, Down = 4
    }
}
