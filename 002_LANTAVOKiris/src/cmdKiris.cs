using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public class cmdKiris
    {
        /// <summary>
        /// Modal means AutoCAD runs this only when no other command is active; users type
        /// KIR_KIRIS.
        /// </summary>
        [CommandMethod("TAL_LANTAVO", "KIR_KIRIS", CommandFlags.Modal)]
        public void cmd_KIR_KIRIS()
        {
            // A fresh KirisForm window is created on every run.
            Braviro.Acad.XForms.ShowModeless(new KirisForm(), true);
        }

        /// <summary>
        /// Hidden-text decoder whose table is not in the tree. Returns a stable token "$n" with
        /// n = id ^ key (the entry index); the first two arguments are never read.
        /// </summary>
        internal static string DecodeString(object unused1, char unused2, int id, int key)
        {
            return "$" + (id ^ key);
        }

        internal static Database GetDatabase(int key1, char key2)
        {
            return Dbase.Database;
        }

        internal static void InitSupportPath(int key1, int key2)
        {
            Utils.setSupportPath();
        }

        /// <summary>
        /// Key xor 46 reads the drawing's project into the current one (start-up); any other pair
        /// checks the drawing's layers and styles, importing the style drawing where they fall short.
        /// </summary>
        internal static bool CheckDatabaseProject<T0>(T0 database, int key1, int key2) where T0 : Database
        {
            if ((key1 ^ key2) == 46)
                return Utils.dicGetProject(database);
            return Utils.importStyleDwg(database);
        }

        /// <summary>The unit factor (Cmf) of the current project: 0.01 / UF.</summary>
        internal static double GetCmfValue(char key1, int key2)
        {
            return ProjectGlobals.UnitScale;
        }

        internal static int GetAderA<T0>(T0 project, int key1, int key2) where T0 : CProject
        {
            return project.AderA;
        }

        internal static void SetControlSize<T0>(T0 control, Size size, int key1, char key2) where T0 : Control
        {
            control.Size = size;
        }

        internal static void SetSelectedIndex<T0>(T0 control, int index, int key1, int key2) where T0 : ListControl
        {
            control.SelectedIndex = index;
        }

        internal static Point2d[] ToPointArray<T0>(T0 points, int key1, char key2) where T0 : Point2dCollection
        {
            return points.ToArray();
        }

        internal static void SetInsertPoint<T0>(T0 block, Point3d point, int key1, char key2) where T0 : Block
        {
            block.InsPt = point;
        }

        internal static void SetInsertAngle<T0>(T0 block, double angle, int key1, char key2) where T0 : Block
        {
            block.InsAngle = angle;
        }

        internal static void SetCircleCenter<T0>(T0 circle, Point3d center, char key1, char key2) where T0 : Circle
        {
            circle.Center = center;
        }

        internal static void SetPolylineClosed<T0>(T0 polyline, bool closed, int key1, char key2) where T0 : Polyline
        {
            polyline.Closed = closed;
        }

        /// <summary>Asks for a point with the prompt; point keeps its value unless one is given.</summary>
        internal static bool TryGetPoint<T0>(T0 prompt, ref Point3d point, int key1, char key2) where T0 : class
        {
            PromptPointResult res = Dbase.Editor.GetPoint(new PromptPointOptions((string)(object)prompt));
            if (res.Status != PromptStatus.OK) return false;
            point = res.Value;
            return true;
        }

        internal static void ReadDwgFile2<T0, T1, T2>(T2 database, T1 fileName, FileOpenMode mode, bool allowCPConversion, T0 password, int key1, int key2) where T0 : class where T1 : class where T2 : Database
        {
            database.ReadDwgFile((string)(object)fileName, mode, allowCPConversion, (string)(object)password);
        }
    }
}
