/*
 * Lets the user pick a point on a polyline entity and either extends it at the nearer end with a
 * new point (ProcessPolyline) or drops that end vertex (ApplyEdits). Both paths run in the same
 * order: pick the entity, find the picked segment, decide which end it touches, read the old
 * entity's layer, flag and role and erase it, rebuild the vertex list, then draw a replacement
 * whose id goes back into EntityId. The instance fields carry this state between the steps. The
 * static members are one-line wrappers over AutoCAD, rebar and WinForms calls, some choosing their
 * action from their last two arguments.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Braviro.Acad;
using Braviro.Rebar;
using System.Windows.Forms;
using LANTAVO.Main;
using LANTAVO.Tekniker;

namespace BalloonLayout;

internal sealed partial class PathEditor
{
    internal Point3d Origin = Point3d.Origin;
    internal ObjectId EntityId = ObjectId.Null;
    internal CDemir CurrentRebar = null;
    private int segmentIndex = -1;
    /// <summary>
    /// Serves as the point-on-segment tolerance in FindPickedSegment and is also passed to
    /// addPlineEx.
    /// </summary>
    private double tolerance = PositionForm.GetUnitScale(1023, 963);
    private string layer;
    private StructuralRole role;
    /// <summary>
    /// Shared working buffer; FindPickedSegment refills Segments and BuildVertices refills Vertices
    /// on each call.
    /// </summary>
    private BalloonPlacer.SegmentBuffer path = new BalloonPlacer.SegmentBuffer { Segments = new List<LineSegment2d>(), Vertices = new Point2dCollection() };

    internal bool ProcessPolyline()
    {
        CurrentRebar = new CDemir();
        if (!Utils.PickPointAndDonati(ref Origin, ref CurrentRebar)) return false;
        // Stops unless the pick lies on the first or last segment, since only an end can be
        // extended or trimmed.
        EntityId = CurrentRebar.Id; if (!FindPickedSegment()) return false;
        // IsClosed here holds DetermineEnd's result: true when the edit applies to the last vertex
        // rather than the first.
        path.IsClosed = DetermineEnd(); if (!PickNewPoint()) return false;
        // Must run after the segments are read and before the vertices are edited, because it
        // rebuilds Vertices from Segments.
        if (!LoadRebar()) return false;
        // The new point goes on whichever end was picked: appended after the last vertex, or
        // inserted before the first.
        if (path.IsClosed) path.Vertices.Add(new Point2d(path.End.X, path.End.Y));
        else path.Vertices.Insert(0, new Point2d(path.End.X, path.End.Y));
        RebuildPolyline(); return true;
    }
    internal bool ApplyEdits()
    {
        CurrentRebar = new CDemir();
        if (!Utils.PickPointAndDonati(ref Origin, ref CurrentRebar)) return false;
        EntityId = CurrentRebar.Id; if (!FindPickedSegment()) return false;
        // A one-segment path is left untouched and reported as success, so a trim never leaves
        // fewer than two vertices.
        if (path.Segments.Count != 1) { path.IsClosed = DetermineEnd(); if (!LoadRebar()) return false; }
        else return true;
        // Drops the vertex at the picked end, mirroring the insertion in ProcessPolyline.
        if (path.IsClosed) path.Vertices.RemoveAt(path.Vertices.Count - 1);
        else path.Vertices.RemoveAt(0);
        RebuildPolyline(); return true;
    }

    private bool RebuildPolyline()
    {
        // The old entity was erased in LoadRebar, so the new polyline takes over and EntityId now
        // refers to it.
        EntityId = Utils.addPlineEx(CurrentRebar, path.Vertices, layer, tolerance, true, path.IsValid, role, true);
        return true;
    }

    private bool LoadRebar()
    {
        using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
        {
            try
            {
                // Opened for write so it can be erased in the same transaction once its properties
                // are read.
                Donati fDonati = tr.GetObject(EntityId, OpenMode.ForWrite) as Donati;
                if (fDonati == null)
                {
                    PositionForm.AbortTransaction(tr, 'Ŋ', 'ķ');
                    return false;
                }
                // Layer, flag and role are copied before Erase so the replacement polyline keeps
                // them.
                layer = DrawHelpers.GetLayer(fDonati, '\\', 72);
                path.IsValid = PositionForm.CheckUseDemIsmi(fDonati, 245, 167);
                role = (StructuralRole)DrawHelpers.GetStrRole(fDonati, 'κ', 'υ');
                fDonati.Erase(true);
                tr.Commit();
            }
            catch
            {
                // Any exception aborts the transaction, so the entity is not erased and the edit
                // stops.
                tr.Abort();
                return false;
            }
        }
        BuildVertices();
        return true;
    }

    private void BuildVertices()
    {
        // Builds n+1 vertices from n connected segments: the first start point, then each end
        // point; three segments give four vertices.
        path.Vertices.Clear();
        for (int i = 0; i < path.Segments.Count; i++)
        {
            if (i == 0) path.Vertices.Add(path.Segments[i].StartPoint);
            path.Vertices.Add(path.Segments[i].EndPoint);
        }
    }

    private bool DetermineEnd()
    {
        bool atEnd = false;
        Point2d pick = new Point2d(Origin.X, Origin.Y);
        Point2d segmentPoint;
        // With one segment the nearer endpoint decides: for segment (0,0)-(10,0) and a pick at
        // (8,0), 8 > 2, so the end is chosen.
        if (path.Segments.Count == 1)
        {
            segmentPoint = path.Segments[0].StartPoint;
            double startDistance = pick.GetDistanceTo(segmentPoint);
            segmentPoint = path.Segments[0].EndPoint;
            atEnd = startDistance > pick.GetDistanceTo(segmentPoint);
        }
        else atEnd = segmentIndex > 0;

        Point2d endPoint;
        if (atEnd)
        {
            endPoint = path.Segments[segmentIndex].EndPoint;
        }
        else
        {
            endPoint = path.Segments[segmentIndex].StartPoint;
        }
        // Stores the chosen endpoint of the picked segment as the path start.
        path.Start = new Point3d(endPoint.X, endPoint.Y, 0);
        return atEnd;
    }

    private bool FindPickedSegment()
    {
        bool result = true;
        var pick = new Point2d(Origin.X, Origin.Y);
        // The same value bounds both point and vector comparisons in IsOn.
        var tol = new Tolerance(tolerance, tolerance);
        segmentIndex = -1;
        path.Segments.Clear();
        if (!Utils.ExtractPolylineSegments(EntityId, path.Segments))
            return false;
        // The first matching segment wins, so a pick on a shared vertex selects the earlier
        // segment.
        for (int i = 0; i < path.Segments.Count; i++)
            if (path.Segments[i].IsOn(pick, tol))
            {
                segmentIndex = i;
                break;
            }
        if (segmentIndex != 0 && segmentIndex != path.Segments.Count - 1)
            result = false;
        return result;
    }

    internal static bool CheckObjectState(ref ObjectId id, char state, int selector)
    {
        // The XOR of selector and state, minus 35, picks one ObjectId property; any result outside
        // 0 to 3 returns false.
        switch ((selector ^ state) - 35)
        {
            case 0: return id.IsValid;
            case 1: return id.IsResident;
            case 2: return id.IsErased;
            case 3: return id.IsNull;
            default: return false;
        }
    }

    /// <summary>
    /// The selector and check arguments are not used here or in the other single-call wrappers
    /// below.
    /// </summary>
    internal static bool TryGetStartEndPoints(ObjectId id, ref Point3d start, ref Point3d end, int selector, char check)
    {
        return Utils.dntGetStartEndPoints(id, ref start, ref end);
    }

    internal static bool AreEqualStrings<T0, T1>(T0 first, T1 second, int selector, int check) where T0 : class where T1 : class
    {
        // (selector ^ check) - 51 gives 0 for string equality and 1 for inequality; both operands
        // are cast with as, so non-strings compare as null.
        switch ((selector ^ check) - 51)
        {
            case 0: return (first as string) == (second as string);
            case 1: return (first as string) != (second as string);
            default: return false;
        }
    }

    internal static double DistanceBetween(ref Point2d from, Point2d to, int selector, short check)
    {
        return from.GetDistanceTo(to);
    }

    internal static void SetRebarProperties<T0>(T0 rebar, double value, int selector, char check) where T0 : Donati
    {
        // (selector ^ check) - 22 picks which property receives value; any other result leaves the
        // rebar unchanged.
        switch ((selector ^ check) - 22)
        {
            case 0: rebar.DbTextHt = value; break;
            case 1: rebar.PozScl = value; break;
            case 2: rebar.Cmf = value; break;
            case 3: rebar.dbUnitFactor = value; break;
        }
    }

    internal static LineSegment2d GetSegmentAt<T0>(T0 polyline, int index, short selector, char check) where T0 : Polyline
    {
        return polyline.GetLineSegment2dAt(index);
    }

    internal static IEnumerator GetIdEnumerator<T0>(T0 ids, char selector, int check) where T0 : ObjectIdCollection
    {
        return ids.GetEnumerator();
    }

    internal static PromptPointResult PromptForPoint<T0, T1>(T1 editor, T0 options, short selector, char check) where T0 : PromptPointOptions where T1 : Editor
    {
        return editor.GetPoint(options);
    }

    /// <summary>
    /// A layerName that is not a string reaches addLine as null.
    /// </summary>
    internal static bool AddLineToDrawing<T0>(Point3d start, Point3d end, T0 layerName, char selector, int check) where T0 : class
    {
        return Utils.addLine(start, end, layerName as string);
    }

    internal static Point2d GetMidpoint(Point2d first, Point2d second, char selector, char check)
    {
        return GeometryExtensions.Midpoint(first, second);
    }

    internal static void SetRevisionDate<T0>(T0 rebar, long date, int selector, short check) where T0 : Donati
    {
        rebar.RevDate = date;
    }

    internal static void ApplyDatabaseDefaults<T0, T1>(T0 entity, T1 database, short selector, int check) where T0 : Entity where T1 : Database
    {
        entity.SetDatabaseDefaults(database);
    }

    /// <summary>
    /// Replaces the block's transform matrix outright rather than combining it with the current
    /// one.
    /// </summary>
    internal static void SetTransform<T0>(T0 block, Matrix3d transform, char selector, char check) where T0 : Block
    {
        block.TrMat = transform;
    }

    internal static bool IsChecked<T0>(T0 checkBox, char selector, char check) where T0 : CheckBox
    {
        return checkBox.Checked;
    }

    internal static bool ReadSegmentLengths(ObjectId id, ref List<double> lengths, int selector, int check)
    {
        return PLine.GetSegmentLengths(id, ref lengths);
    }

    internal static int GetSelectedIndex<T0>(T0 list, int selector, short check) where T0 : ListControl
    {
        return list.SelectedIndex;
    }

    internal static int GetRectangleHeight(ref Rectangle rectangle, int selector, short check)
    {
        return rectangle.Height;
    }

    /// <summary>
    /// Returns the live collection, so changes through it alter the control's children.
    /// </summary>
    internal static Control.ControlCollection GetControls<T0>(T0 control, int selector, char check) where T0 : Control
    {
        return control.Controls;
    }

    internal static void SetGroupTabStop<T0>(T0 group, bool tabStop, char selector, char check) where T0 : GroupBox
    {
        group.TabStop = tabStop;
    }

    internal static FlatButtonAppearance GetFlatAppearance<T0>(T0 button, int selector, char check) where T0 : ButtonBase
    {
        return button.FlatAppearance;
    }
}
