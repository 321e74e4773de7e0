namespace LANTAVO.Main
{
    using System.Drawing;
    using System.Security;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Braviro.Acad;
    using Braviro.Rebar;

    public abstract partial class TableTemplate
    {
        [SecuritySafeCritical]
        internal static void DrawLines<T0, T1>(T1 graphics, T0 pen, Point[] points, int key1, int key2) where T0 : class where T1 : class
        {
            ((Graphics)(object)graphics).DrawLines((Pen)(object)pen, points);
        }

        [SecuritySafeCritical]
        internal static void AppendVertex<T0>(T0 polyline, int index, Point2d point, double bulge, double startWidth, double endWidth, int key1, int key2) where T0 : Polyline
        {
            // Bulge is the tangent of a quarter of the included angle. A bulge of 0 gives a
            // straight segment and 1 gives a semicircle. An index equal to the vertex count
            // appends.
            polyline.AddVertexAt(index, point, bulge, startWidth, endWidth);
        }

        /// <summary>
        /// The number of the bar's segments (BkmSay).
        /// </summary>
        [SecuritySafeCritical]
        internal static uint GetRebarValue<T0>(T0 donati, int key1, int key2) where T0 : Donati
        {
            return donati.BkmSay;
        }

        [SecuritySafeCritical]
        internal static object LookupDictionaryElement<T0, T1, T2, T3, T4>(T3 database, T0 dictionary, T1 list, T2 key, T4 assemblyName, int key1, int key2)
            where T0 : class where T1 : class where T2 : class where T3 : Database where T4 : class
        {
            // All four names are cast to string. A non-string value throws InvalidCastException
            // before the lookup.
            return XdBase.getDicListElem(database, (string)(object)dictionary, (string)(object)list, (string)(object)key, (string)(object)assemblyName);
        }

        [SecuritySafeCritical]
        internal static void AttachBeginSaveHandler<T0, T1>(T1 database, T0 handler, int key1, int key2) where T0 : class where T1 : Database
        {
            // The handler must be a DatabaseIOEventHandler. Subscribing it twice runs it twice on
            // each save.
            database.BeginSave += (DatabaseIOEventHandler)(object)handler;
        }

        [SecuritySafeCritical]
        internal static Point2d ComputeMidpoint(Point2d first, Point2d second, int key1, int key2)
        {
            return Ge.Midpoint(first, second);
        }

        [SecuritySafeCritical]
        internal static SegmentType ReadSegmentType<T0>(T0 polyline, int index, int key1, int key2) where T0 : Polyline
        {
            // The index is that of the vertex where the segment starts.
            return polyline.GetSegmentType(index);
        }

        [SecuritySafeCritical]
        internal static void SetInsertLayer<T0, T1>(T0 block, T1 layer, int key1, int key2) where T0 : Block where T1 : class
        {
            block.InsLayer = (string)(object)layer;
        }
    }
}
