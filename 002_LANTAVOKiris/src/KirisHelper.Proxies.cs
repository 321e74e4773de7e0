/*
 * Thin wrappers forward to project, math, grid, point-collection and drawing helpers so callers
 * pass plain arguments plus key values. Most bodies ignore the keys, but ReadProjectFlags and
 * RoundLengthValue use the XOR of their two keys to choose the value they return. Callers pass
 * fixed key pairs, so reordering a switch case changes what every caller reads. The empty nested
 * classes serve only as type arguments.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public static partial class KirisHelper
    {
        // Named only as type arguments of the decoders; they have no members.
        internal sealed class Ⴍ { }
        internal sealed class Keys { }
        internal sealed class StringSource { }
        internal sealed class ResourceKey { }
        internal sealed class CacheKey { }

        internal static void RegisterResourceResolver()
        {
            fProject.RegisterResolvers();
        }

        internal static void SetProjectRevision<T0>(T0 project, char key1, char key2) where T0 : CProject
        {
            Utils.ArxSetRevision(project);
        }

        /// <summary>
        /// Key xor 93..97 reads the project's description flags in their declared order (web,
        /// montage, span, bottom extra, top extra bars); any other pair reports true.
        /// </summary>
        internal static bool ReadProjectFlags<T0>(T0 project, int key1, char key2) where T0 : CProject
        {
            // Subtracting 93 maps XOR results 93 to 97 onto cases 0 to 4. Any other result,
            // including one below 93, goes to the default and reads as true.
            switch ((key1 ^ key2) - 93)
            {
                case 0: return project.useGovDesc;
                case 1: return project.useMonDesc;
                case 2: return project.useAckDesc;
                case 3: return project.useAilDesc;
                case 4: return project.useUilDesc;
                default: return true;
            }
        }

        internal static DialogResult ShowMessageBox<T0, T1>(T0 text, T1 caption, MessageBoxButtons buttons, MessageBoxIcon icon, int key1, int key2) where T0 : class where T1 : class
        {
            // Both arguments are cast through object to string, so a non-null argument of any
            // other runtime type throws InvalidCastException.
            return MessageBox.Show((string)(object)text, (string)(object)caption, buttons, icon);
        }

        internal static DataGridViewColumn FindColumnByName<T0, T1>(T0 columns, T1 name, char key1, int key2) where T0 : DataGridViewColumnCollection where T1 : class
        {
            return columns[(string)(object)name];
        }

        internal static CKiris CloneKiris<T0>(T0 kiris, int key1, int key2) where T0 : CKiris
        {
            // Clone returns object, so the result is cast back to CKiris.
            return (CKiris)kiris.Clone();
        }

        internal static void ClearPoints<T0>(T0 points, char key1, char key2) where T0 : Point3dCollection
        {
            points.Clear();
        }

        internal static Point3d GetPointAt<T0>(T0 points, int index, char key1, char key2) where T0 : Point3dCollection
        {
            // The Point3dCollection indexer throws when index is not below Count, so callers must
            // stay inside the collection.
            return points[index];
        }

        /// <summary>Angle of the direction from the first point to the second, in the XY plane.</summary>
        internal static double GetAngleBetweenPoints(Point3d from, Point3d to, char key1, int key2)
        {
            // Atan2 gives radians from -π to π. For example, from (0,0) to (0,1) it gives π/2, and
            // two identical points give 0.
            return Math.Atan2(to.Y - from.Y, to.X - from.X);
        }

        /// <summary>
        /// Key xor 78 gives the angle whose sine is the value, 79 its size and 80 the bar length
        /// rounded up to the project's step (in cm, see Poz.getNextRoundedLengthCm).
        /// </summary>
        internal static double RoundLengthValue(double value, int key1, int key2)
        {
            // This uses the same XOR dispatch offset by 78. A result outside 78 to 80 returns the
            // value unchanged.
            switch ((key1 ^ key2) - 78)
            {
                case 0: return Math.Asin(value);
                case 1: return Math.Abs(value);
                case 2: return Poz.getNextRoundedLengthCm(value);
                default: return value;
            }
        }

        internal static double RoundToNearestStep(double value, double step, char key1, int key2)
        {
            // Math.Round uses banker's rounding on halves. With step 10, 25 gives 2.5, which
            // rounds to 2 for 20, while 35 gives 3.5, which rounds to 4 for 40. A zero step
            // divides by zero and yields NaN or infinity.
            return Math.Round(value / step) * step;
        }

        internal static double ComputeProperLengthGap(double length, int step, bool useFullLength, int key1, int key2)
        {
            return Poz.getNextProperLengthGap(length, step, useFullLength);
        }

        internal static bool TryRoundBarLength(ref Point2dCollection points, double cmf, bool useFullLength, Dir direction, int key1, int key2)
        {
            return Poz.roundBarLength(ref points, cmf, useFullLength, direction);
        }

        internal static bool ReadDemirFromEntity(ObjectId id, ref CDemir demir, int key1, char key2)
        {
            return Utils.dmrFromDonati(id, ref demir);
        }

        internal static void SyncKirisToKesit(CKiris kiris, ref CKesit kesit, char key1, char key2)
        {
            Utils.setKiris2Kesit(kiris, ref kesit);
        }

        internal static void SetBlockScale<T0>(T0 block, Scale3d scale, int key1, int key2) where T0 : Block
        {
            block.setScale(scale);
        }
    }
}
