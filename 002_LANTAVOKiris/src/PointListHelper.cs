/*
 * Thin static forwarders that each make one call on a point collection, control, grid cell, prompt
 * result or reactor. Where a value comes back, it is returned unchanged. The two trailing key
 * arguments of every method are never read, so callers may pass any values.
 */
using System.Windows.Forms;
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

        internal static void ClearPoints<T0>(T0 points, int key1, char key2) where T0 : Point2dCollection
        {
            points.Clear();
        }

        internal static Point3d Displace(Point3d point, Vector3d vector, int key1, int key2)
        {
            return point + vector;
        }

        internal static string FormatSize(SBoyut size, char key1, int key2)
        {
            return size.Text;
        }

        internal static void SetTabIndex<T0>(T0 control, int tabIndex, char key1, char key2) where T0 : Control
        {
            control.TabIndex = tabIndex;
        }

        /// <summary>
        /// T0 has no constraint, so a value-type argument is boxed when it is stored in the cell.
        /// </summary>
        internal static void SetCellValue<T0>(DataGridViewCell cell, T0 value, int key1, char key2)
        {
            cell.Value = value;
        }

        /// <summary>
        /// Only the status is returned; the caller must read any value the prompt gathered from
        /// result itself.
        /// </summary>
        internal static PromptStatus GetStatus<T0>(T0 result, int key1, char key2) where T0 : PromptResult
        {
            return result.Status;
        }

        /// <summary>Stops the document reactor (start-up's DocReac) on unload.</summary>
        internal static void StopReactor(DocReac reactor, int key1, int key2)
        {
            reactor.Undo();
        }
    }
}
