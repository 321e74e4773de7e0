/*
 * Declares fixed-size value types used through pointers. AcString has static helpers that copy and
 * destroy through Module1 routines. AcGePoint3d is a 24-byte block, the size of three doubles.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Geometry;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass, DebugInfoInPDB]
internal struct AcString
{
    [SpecialName]
    public static unsafe void CopyFrom(AcString* p, AcString* t)
    {
        Module1.ns(p, t);
    }

    [SpecialName]
    public static unsafe void Destroy(AcString* p)
    {
        Module1.rm(p);
    }
}

[StructLayout(LayoutKind.Sequential, Size=24), DebugInfoInPDB, NativeCppClass]
internal struct AcGePoint3d
{
    private double data;
}
