/*
 * Static helpers on the fBalon form, each forwarding one call or operator to an AutoCAD prompt,
 * geometry or database type, a Hashtable, a project or a rebar object, and returning its result
 * unchanged. They hold no state and don't call each other, so call order doesn't matter.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.DemMetraj
{
    public partial class fBalon : System.Windows.Forms.Form
    {
        internal static Point3d ExtractPickedPoint<T0>(T0 result, short n1, char n2) where T0 : PromptPointResult
        {
            return result.Value;
        }

        internal static void ApplyRejectMessage<T0, T1>(T0 opts, T1 msg, int n1, short n2)
            where T0 : PromptEntityOptions
            where T1 : class
        {
            // Because msg is cast with as, any T1 that is not a string reaches SetRejectMessage as
            // null.
            opts.SetRejectMessage(msg as string);
        }

        internal static void ApplyAllowNone<T0>(T0 opts, bool bAllow, char n1, short n2) where T0 : PromptKeywordOptions
        {
            opts.AllowNone = bAllow;
        }

        /// <summary>
        /// In a 32-bit process the IntPtr constructor throws OverflowException when pp doesn't fit
        /// in 32 bits.
        /// </summary>
        internal static IntPtr ConvertToIntPtr(long pp, short n1, short n2)
        {
            return new IntPtr(pp);
        }

        internal static long ReadChild2Value<T0>(T0 rebar, int n1, int n2) where T0 : Braviro.Rebar.Donati
        {
            return rebar.Child2;
        }

        internal static bool AreObjectIdsEqual(ObjectId first, ObjectId second, char n1, short n2)
        {
            return first == second;
        }

        internal static LANTAVO.Main.CProject CloneProject<T0>(T0 project, short n1, char n2) where T0 : LANTAVO.Main.CProject
        {
            // Clone returns object, so this cast throws InvalidCastException if the copy is not a
            // CProject.
            return (LANTAVO.Main.CProject)project.Clone();
        }

        internal static double GetDistance2d(ref Point2d first, Point2d second, char n1, short n2)
        {
            return first.GetDistanceTo(second);
        }

        internal static double GetDistance3d(ref Point3d first, Point3d second, char n1, int n2)
        {
            return first.DistanceTo(second);
        }

        internal static double GetCurveLength<T0>(T0 curve, double fromParameter, double toParameter, int n1, short n2) where T0 : Curve2d
        {
            // The length is measured along the curve between the two parameter values, not as a
            // straight line.
            return curve.GetLength(fromParameter, toParameter);
        }

        internal static bool HashtableContains<T0, T1>(T1 table, T0 key, char n1, char n2) where T1 : Hashtable
        {
            // Hashtable.Contains checks keys only and throws ArgumentNullException for a null key.
            return table.Contains(key);
        }
    }
}
