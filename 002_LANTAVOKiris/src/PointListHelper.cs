using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    /// <summary>Keyed forwarders for point lists, grid cells and a few other one-line calls.</summary>
    internal static class PointListHelper
    {
        internal static void AddPoint<T0>(T0 points, Point2d point, int key1, int key2) where T0 : Point2dCollection
        {
            points.Add(point);
        }

        internal static void Ⴗ<T0>(T0 points, Point2d point, int key1, int key2) where T0 : Point2dCollection
        {
            points.Add(point);
        }

        internal static void AppendPoint<T0>(T0 points, Point2d point, int key1, int key2) where T0 : Point2dCollection
        {
            points.Add(point);
        }

        internal static void InsertPoint<T0>(T0 points, Point2d point, int key1, int key2) where T0 : Point2dCollection
        {
            points.Add(point);
        }

        internal static void PushPoint<T0>(T0 points, Point2d point, int key1, int key2) where T0 : Point2dCollection
        {
            points.Add(point);
        }

        internal static void ClearPoints<T0>(T0 points, int key1, char key2) where T0 : Point2dCollection
        {
            points.Clear();
        }

        internal static void TrimPoints<T0>(T0 points, int key1, char key2) where T0 : Point2dCollection
        {
            points.Clear();
        }

        internal static void AddVertex<T0>(T0 polyline, int index, Point2d point, double bulge, double startWidth, double endWidth, int key1, char key2) where T0 : Polyline
        {
            polyline.AddVertexAt(index, point, bulge, startWidth, endWidth);
        }

        internal static Point3d Displace(Point3d point, Vector3d vector, int key1, int key2)
        {
            return point + vector;
        }

        internal static Point3d GetDefaultPoint(int key1, int key2)
        {
            return Point3d.Origin;
        }

        internal static Point3d GetInitialPoint(int key1, int key2)
        {
            return Point3d.Origin;
        }

        internal static Point3d GetStartPoint(int key1, int key2)
        {
            return Point3d.Origin;
        }

        internal static string FormatSize(SBoyut size, char key1, int key2)
        {
            return size.Text;
        }

        internal static void Ⴍ<T0>(T0 control, int tabIndex, char key1, char key2) where T0 : Control
        {
            control.TabIndex = tabIndex;
        }

        internal static void SetCellValue<T0>(DataGridViewCell cell, T0 value, int key1, char key2)
        {
            cell.Value = value;
        }

        internal static PromptStatus GetStatus<T0>(T0 result, int key1, char key2) where T0 : PromptResult
        {
            return result.Status;
        }

        /// <summary>Stops the document reactor (start-up's DocReac) on unload.</summary>
        internal static void ႷႠ(DocReac reactor, int key1, int key2)
        {
            reactor.Undo();
        }
    }
}
