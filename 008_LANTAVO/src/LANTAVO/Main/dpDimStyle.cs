/*
 * A static set of thin wrappers, each forwarding one property write, property read or library call
 * (AutoCAD dimension style import, text style height, xdata creation, object deletion, HASP file
 * access, stream writes) only when its key arguments, XORed together and reduced by a fixed
 * offset, give zero or select a case. On a mismatch a wrapper does nothing or returns a fixed
 * default, so callers must pass the key pair that matches each method's constant. The static
 * constructor runs once, before the first method here is called.
 */
using System;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;

using Braviro.Acad;
using Braviro.Rebar;


using System.Windows.Forms;
using Aladdin.HASP;
using System.Drawing;


namespace LANTAVO.Main {
    public static class dpDimStyle {
        /// <summary>
        /// Const strings are copied into callers at compile time, so reading these two names never
        /// triggers the static constructor.
        /// </summary>
        public const string DPRO_ARCHTICK = "DPRO-DIM-ARCHTICK";
        public const string DPRO_NOARROW = "DPRO-DIM-NOARR";

        [System.Security.SecuritySafeCritical]
        static dpDimStyle() {
            fProject.RegisterResolvers();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChildren<T0>(T0 bar, long child, char key1, short key2) where T0 : Donati {
            // The XOR picks the target: key1 79 with key2 0 gives 79, so case 0 sets Child4. A
            // result of 80 sets Child5. Any other value leaves the bar unchanged.
            switch ((key2 ^ key1) - 79) {
            case 0:
                bar.Child4 = child;
                break;
            case 1:
                bar.Child5 = child;
                break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool SetTextHeight<T0, T1>(T1 database, T0 styleName, double value1, double value2, double value3, int key1, int key2) where T0 : class where T1 : Database {
            // On a key mismatch this returns true without touching the database, so a true result
            // does not prove the height was set. styleName is cast to string, so a non-string T0
            // throws InvalidCastException.
            if ((key1 ^ key2) - 107 == 0) {
                return SymTbl.tblSetTxtHeight(database, (string)(object)styleName, value1, value2, value3);
            }
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLocation<T0>(T0 control, Point location, short key1, char key2) where T0 : Control {
            // Control.Location is only assigned when key2 XOR key1 equals 30.
            if ((key2 ^ key1) - 30 == 0) {
                control.Location = location;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDiameter<T0>(T0 bar, uint diameter, int key1, int key2) where T0 : Donati {
            if ((key1 ^ key2) - 76 == 0) {
                bar.Dia = diameter;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static int ParseInt<T0>(T0 text, int fallback, char key) where T0 : class {
            // The key is XORed with the fallback itself, so the fallback value also acts as half
            // of the key. Convert.ToInt32 returns 0 for null text and throws FormatException on
            // non-numeric text.
            if ((key ^ fallback) - 47 == 0) {
                return Convert.ToInt32((string)(object)text);
            }
            return fallback;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAlignmentPoint<T0>(T0 text, Point3d point, char key1, char key2) where T0 : DBText {
            if ((key2 ^ key1) - 19 == 0) {
                text.AlignmentPoint = point;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static object CreateXdFromEntity<T0, T1>(ObjectId entityId, T0 appName, T1 value, short key1, short key2) where T0 : class where T1 : class {
            // Returns null on a mismatch, so callers must treat null as no xdata created.
            if ((key1 ^ key2) - 2 == 0) {
                return XdBase.XdNewFromEntity(entityId, (string)(object)appName, (string)(object)value);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ImportDimStyle<T0, T1>(T1 target, T0 source, short key1, short key2) where T0 : Database where T1 : Database {
            if ((key1 ^ key2) - 55 == 0) {
                // As in SetTextHeight, a mismatch returns true without importing anything.
                return SymTbl.importDimStyle(target, source);
            }
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAllowObjectOnLockedLayer<T0>(T0 options, bool allow, int key1, short key2) where T0 : PromptEntityOptions {
            if ((key1 ^ key2) - 98 == 0) {
                options.AllowObjectOnLockedLayer = allow;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void DeleteObject(ObjectId objectId, char key1, char key2) {
            // On a mismatch the object is silently left in place.
            if ((key2 ^ key1) - 71 == 0) {
                Pick.deleteObject(objectId);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Autodesk.AutoCAD.Colors.Color GetLayerColor<T0>(T0 layer, short key1, char key2) where T0 : LayerTableRecord {
            // Returns null on a mismatch, not a default color.
            if ((key2 ^ key1) - 66 == 0) {
                return layer.Color;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static HaspFile GetHaspFile<T0>(T0 hasp, HaspFileId fileId, short key1, char key2) where T0 : Hasp {
            if ((key1 ^ key2) - 55 == 0) {
                return hasp.GetFile(fileId);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static DateTime AddTimeSpan(DateTime date, TimeSpan span, int key1, short key2) {
            if ((key2 ^ key1) - 77 == 0) {
                // A mismatch yields DateTime.MinValue rather than the input date.
                return date + span;
            }
            return default(DateTime);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsObjectResident(ref ObjectId objectId, int key1, short key2) {
            // A mismatch returns false, which looks the same as a non-resident object.
            if ((key1 ^ key2) - 53 == 0) {
                return objectId.IsResident;
            }
            return false;
        }

        [System.Security.SecuritySafeCritical]
        internal static Matrix3d GetIdentityMatrix(short key1, short key2) {
            // A mismatch returns the zero-initialized struct value rather than the identity.
            if ((key2 ^ key1) - 58 == 0) {
                return Matrix3d.Identity;
            }
            return default(Matrix3d);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetProjectValue<T0>(T0 project, int key1, char key2) where T0 : CProject {
            // Results 0, 1 and 2 read three different project values. Any other key combination
            // returns a fixed constant instead of throwing.
            switch ((key2 ^ key1) - 45) {
            case 0:
                return project.PasPay;
            case 1:
                return project.MinGonBoy;
            case 2:
                return project.RoundProx2Full;
            default:
                return 0.08759584893625984;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetProjectIndices<T0>(T0 project, int index, int key1, char key2) where T0 : CProject {
            // For example, a result of 41 sets CelikIdx and a result of 42 sets AderA. Other
            // values change nothing.
            switch ((key1 ^ key2) - 41) {
            case 0:
                project.CelikIdx = index;
                break;
            case 1:
                project.AderA = index;
                break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool MoveNextResult<T0>(T0 enumerator, int key1, int key2) where T0 : ResultBufferEnumerator {
            // On a mismatch this returns true without advancing the enumerator.
            if ((key1 ^ key2) - 10 == 0) {
                return enumerator.MoveNext();
            }
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, char key2) where T0 : System.IO.Stream {
            // Nothing is written and no exception is raised when the keys do not match.
            if ((key1 ^ key2) - 91 == 0) {
                stream.Write(buffer, offset, count);
            }
        }
    }
}
