/*
 * Builds a block definition in the database of DonatiId that draws a rebar shape as one polyline
 * with a text label beside each segment. blkFromDonati runs everything: it checks its inputs and
 * removes any earlier block named Name. It then fills the shared points and texts lists, either
 * from a fixed stirrup outline or by walking the segments of the Donati entity. Next it scales the
 * points to ScaleX by YSCL, draws the polyline and labels, and stores the new block id in IdRec.
 * Text i labels the segment from point i to point i+1, so texts must never outnumber points minus
 * one.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Braviro.Rebar;
using App.Icons;

namespace LANTAVO.Main
{
    public partial class ABlock
    {
        /// <summary>
        /// Vertices of the shape. Filled by one of the Build methods, rescaled in place by
        /// ScalePoints, then read by the polyline loop and the label placement.
        /// </summary>
        private List<Point2d> points = new List<Point2d>();

        /// <summary>
        /// Segment labels in segment order. Index i belongs to the segment that starts at
        /// points[i].
        /// </summary>
        private List<string> texts = new List<string>();

        /// <summary>
        /// Bar data read by the stirrup path for its side sizes and for PozType.
        /// </summary>
        public CDemir Source = null;
        public string Name = null;
        public string LayRef = RebarNative.DecodeString(30, 2, 312221391, 30);
        /// <summary>
        /// DntLayer is the layer of the outline polyline, and BookmarkLayer is the layer of the
        /// labels.
        /// </summary>
        public string DntLayer = RebarNative.DecodeString(23, 7, 312221386, 25);
        public string BookmarkLayer = RebarNative.DecodeString(3, 5, 312221384, 23);
        /// <summary>
        /// IdRec is passed by ref to the existing-block check and is overwritten with the new block
        /// id on success.
        /// </summary>
        public ObjectId IdRec = RebarNative.GetEmptyObjectId(432, '\u01A3');
        public ObjectId IdRef = RebarNative.GetEmptyObjectId(444, '\u01AF');
        public ObjectId DonatiId;
        /// <summary>
        /// ScaleX and YSCL are the target extents. ScalePoints maps the largest x to ScaleX and the
        /// largest y to YSCL.
        /// </summary>
        public double ScaleX;
        public double YSCL;
        /// <summary>
        /// Etriye selects the fixed stirrup outline, and every other value reads the segments from
        /// DonatiId. blkFromDonati can change this field permanently to SerbestEtriye.
        /// </summary>
        public DPObjectType ObjType = DPObjectType.Rebar;

        /// <summary>
        /// Returns true only when a block was created and filled. Every guard or build failure
        /// returns false before anything is added to the database.
        /// </summary>
        public bool blkFromDonati()
        {
            if (Messages.IsEntityUsable(ref DonatiId, 41, '\u0012'))
                return false;
            if (LANTAVO.DemMetraj.fBalon.IsEntityErased(ref DonatiId, 268, 256))
                return false;
            if (RebarNative.GetStringLength<string>(Name, 119, 18) <= 0)
                return false;

            // When the check on Name in the database succeeds, PurgeBlock must also succeed,
            // otherwise nothing is built.
            if (dpTextStyle.HasBlock<Database, string>(DonatiId.Database, Name, ref IdRec, '\u0003', 77))
            {
                if (!BalloonPlacementJig.PurgeBlock<Database, string>(DonatiId.Database, Name, 994, 968))
                    return false;
            }

            // A stirrup whose PozType matches the decoded string is switched to SerbestEtriye. It
            // is then built from the real segments instead of the fixed outline.
            if (ObjType == DPObjectType.Etriye &&
                dpTextStyle.StringMatches<string, string>(Source.PozType, TableTemplate.DecodeString(963052413, null, 5), '\n', 'I'))
            {
                ObjType = DPObjectType.SerbestEtriye;
            }

            if (ObjType == DPObjectType.Etriye)
                BuildStirrupShape();
            else
                BuildFromDonati();

            // BuildFromDonati signals failure by leaving points empty rather than through its
            // ignored return value, so this check catches it.
            if (points.Count <= 0)
                return false;

            // Scaling must come before both the polyline and the labels, because label positions
            // are computed from the scaled points.
            ScalePoints();

            List<Entity> ents = new List<Entity>();
            Polyline oLwPoly = new Polyline();
            int i = 0;
            foreach (Point2d p in points)
            {
                TableTemplate.AppendVertex<Polyline>(oLwPoly, i++, p, 0d, 0d, 0d, '\u01BD', '\u01EE');
            }

            oLwPoly.Layer = DntLayer;
            ents.Add(oLwPoly);

            AddTexts(ents);

            // If block creation returns a null id, the collected entities are never added and
            // IdRec keeps its previous value.
            ObjectId idBlk = Braviro.Acad.Block.createBlock(DonatiId.Database, Name);
            if (idBlk.IsNull) return false;
            Braviro.Acad.Block.addEntity(idBlk, ents);
            IdRec = idBlk;
            return true;
        }

        #region subs
        /// <summary>
        /// Fixed outline in a 70 by 20 box, six segments. The hook (65,16)-(69,20) comes first,
        /// then top, left, bottom and right sides, then the closing hook (70,18)-(66,14). texts is
        /// not cleared here.
        /// </summary>
        private void BuildStirrupShape()
        {
            points.Clear();
            points.Add(new Point2d(65d, 16d));
            points.Add(new Point2d(69d, 20d));
            points.Add(new Point2d(0d, 20d));
            points.Add(new Point2d(0d, 0d));
            points.Add(new Point2d(70d, 0d));
            points.Add(new Point2d(70d, 18d));
            points.Add(new Point2d(66d, 14d));

            // The six labels follow segment order: the first hook, then SizeA and SizeB for top
            // and left, SizeA and SizeB again for bottom and right, and SizeC for the closing
            // hook.
            texts.Add(RebarNative.DecodeString(3, 1, 312221384, 24));

            Donati donati = new Donati();
            Utils.dntFromDemir(Source, ref donati);
            texts.Add(Source.SizeA.Text);
            texts.Add(Source.SizeB.Text);
            texts.Add(Source.SizeA.Text);
            texts.Add(Source.SizeB.Text);
            texts.Add(Source.SizeC.Text);
        }

        /// <summary>
        /// position and attachment carry over between iterations. A segment that GetTextPlacement
        /// leaves unchanged reuses the previous label's placement, or the origin with BaseLeft for
        /// the first label.
        /// </summary>
        private void AddTexts(List<Entity> ents)
        {
            Point3d position = BlockPlacementJig.OriginPoint(760, 743);
            AttachmentPoint attachment = AttachmentPoint.BaseLeft;
            for (int i = 0; i < texts.Count; i++)
            {
                GetTextPlacement(i, ref position, ref attachment);
                Entity oTxt = Utils.prepTxt(
                    texts[i],
                    BookmarkLayer,
                    RebarNative.DecodeString(5, 4, 312221390, 2),
                    8d,
                    0.7,
                    0d,
                    position,
                    attachment);

                // A label is added only when this reference check passes.
                if (fProject.CompareReferences<DisposableWrapper, DisposableWrapper>(oTxt as DBText, null, '\u0017', 110))
                    ents.Add(oTxt);
            }
        }

        /// <summary>
        /// Needs points[index + 1], so index must be below points.Count - 1. Angles of 360 degrees
        /// or more are reduced once by 360.
        /// </summary>
        private void GetTextPlacement(int index, ref Point3d position, ref AttachmentPoint attachment)
        {
            Point2d mid = TableTemplate.ComputeMidpoint(points[index + 1], points[index], 486, '\u01E6');
            Vector2d direction = EnglishHeaders.PointDifference(points[index + 1], points[index], 758, 657);
            double angle = CLabel.ComputeAngle(ref direction, 938, 946);
            double degrees = angle * 180d / Math.PI;
            if (degrees >= 360d)
                degrees -= 360d;

            // A single-segment shape always gets a centered label 2 units above its midpoint,
            // without looking at the bounds.
            if (points.Count == 2)
            {
                attachment = AttachmentPoint.BaseCenter;
                position = new Point3d(
                    FlagState.ReadPointX(ref mid, 988, 1005),
                    DocReac.ComputeScaledY(ref mid, 835, 824) + 2d,
                    0d);
                return;
            }

            double minX, minY, maxX, maxY;
            GetBounds(out minX, out minY, out maxX, out maxY);

            double dx = 0d;
            double dy = 0d;
            AttachmentPoint justify;
            // Near-horizontal segments take BaseCenter with a 2-unit lift or TopCenter with a
            // 2-unit drop, depending on CompareDistance against the vertical bounds.
            if (IsBetween(degrees, -10d, 10d) || IsBetween(degrees, 170d, 190d))
            {
                justify = CompareDistance(minY, maxY, DocReac.ComputeScaledY(ref mid, 807, 860)) == 1
                    ? AttachmentPoint.BaseCenter
                    : AttachmentPoint.TopCenter;
                dy = justify == AttachmentPoint.TopCenter ? -2d : 2d;
            }
            else if (IsBetween(degrees, 260d, 280d))
            {
                justify = CompareDistance(minX, maxX, FlagState.ReadPointX(ref mid, 287, 302)) == 1
                    ? AttachmentPoint.MiddleLeft
                    : AttachmentPoint.MiddleRight;
                dx = justify == AttachmentPoint.MiddleRight ? -2d : 2d;
            }
            else if (IsBetween(degrees, 80d, 100d))
            {
                justify = CompareDistance(minX, maxX, FlagState.ReadPointX(ref mid, 298, 283)) == 1
                    ? AttachmentPoint.MiddleLeft
                    : AttachmentPoint.MiddleRight;
                dx = justify == AttachmentPoint.MiddleRight ? -4d : 4d;
            }
            else
            {
                // Slanted segments outside all three angle windows leave position and attachment
                // untouched.
                return;
            }

            position = new Point3d(mid.X + dx, mid.Y + dy, 0d);
            attachment = justify;
        }

        /// <summary>
        /// Returns 2 when the transformed min - value exceeds the transformed max - value,
        /// otherwise 1, so ties give 1.
        /// </summary>
        private int CompareDistance(double min, double max, double value)
        {
            double toMin = IconResources.ApplyMathOperation(min - value, 1010, '\u03AA');
            double toMax = IconResources.ApplyMathOperation(max - value, 790, '\u034E');
            if (toMin > toMax)
                return 2;
            return 1;
        }

        private bool IsBetween(double value, double min, double max)
        {
            return value >= min && value <= max;
        }

        /// <summary>
        /// Example: a 70 by 20 stirrup outline with ScaleX 35 and YSCL 10 gives factorX 0.5 and
        /// factorY 0.5. The return value is always true and the caller ignores it.
        /// </summary>
        private bool ScalePoints()
        {
            double width = 0d;
            double height = 0d;
            GetMaxExtents(ref width, ref height);
            double factorX = ScaleX / width;
            double factorY = YSCL / height;
            for (int i = 0; i < points.Count; i++)
            {
                Point2d p = points[i];
                double x = IconResources.ApplyMathOperation(FlagState.ReadPointX(ref p, 830, 783) * factorX, 311, '\u016F');
                double y = DocReac.ComputeScaledY(ref p, 492, 407);
                points[i] = new Point2d(x, IconResources.ApplyMathOperation(y * factorY, 23, 'O'));
            }
            return true;
        }

        /// <summary>
        /// Seeds are ±30000, so coordinates are expected within that range. An empty list leaves
        /// each min above its max.
        /// </summary>
        private void GetBounds(out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = minY = 30000d;
            maxX = maxY = -30000d;
            foreach (Point2d item in points)
            {
                Point2d p = item;
                double x = FlagState.ReadPointX(ref p, 1011, 962);
                double y = DocReac.ComputeScaledY(ref p, 252, 135);
                if (x > maxX)
                    maxX = x;
                if (y > maxY)
                    maxY = y;
                if (x < minX)
                    minX = x;
                if (y < minY)
                    minY = y;
            }
        }

        /// <summary>
        /// width and height start at 0, so negative coordinates never raise them. An extent under
        /// 0.001 becomes 1 so that ScalePoints never divides by zero.
        /// </summary>
        private void GetMaxExtents(ref double width, ref double height)
        {
            width = height = 0d;
            foreach (Point2d item in points)
            {
                Point2d p = item;
                double x = IconResources.ApplyMathOperation(FlagState.ReadPointX(ref p, 191, 142), 864, '\u0338');
                double y = IconResources.ApplyMathOperation(DocReac.ComputeScaledY(ref p, 408, 483), 675, '\u02FB');
                if (x > width)
                    width = x;
                if (y > height)
                    height = y;
            }

            if (width < 0.001)
                width = 1d;
            if (height < 0.001)
                height = 1d;
        }

        /// <summary>
        /// Both lists are cleared first, so each call rebuilds the shape from scratch.
        /// </summary>
        private bool BuildFromDonati()
        {
            points.Clear();
            texts.Clear();
            double baseAngle = 0d;
            using (Transaction tr = CStyle.BeginTransaction<TransactionManager>(
                LayProp.GetTransactionManager<Database>(DonatiId.Database, 853, 858), '\u0232', 577))
            {
                try
                {
                    Donati donati = (Donati)fProject.GetDbObject<Transaction>(tr, DonatiId, OpenMode.ForRead, '\u037C', 775);
                    // The shape starts at this origin point. Each segment then adds a step vector
                    // to the previous point, so the positions are cumulative.
                    Point2d point = dpTextStyle.GetOrigin2d('\u001C', 25);
                    points.Add(point);
                    // Segment angles are taken relative to the angle of the segment picked by
                    // GetMaxSegLengthIndex. That segment is therefore drawn along the axis vector.
                    baseAngle = EnglishHeaders.GetBarAngle<Donati>(
                        donati,
                        (uint)SecDntJig.GetMaxSegLengthIndex<Donati>(donati, 188, '\u008F'),
                        '\u03B9',
                        '\u03D1');

                    for (uint i = 0; i < TableTemplate.GetRebarValue<Donati>(donati, 385, 397); i++)
                    {
                        double angle = EnglishHeaders.GetBarAngle<Donati>(donati, i, '\u020E', '\u0266') - baseAngle;
                        // Lengths are multiplied by the project's DbUnitFactor before building the
                        // step vector.
                        double length = LayName.GetBarLength<Donati>(donati, i, 938, 984) * ProjectGlobals.CurrentProject.DbUnitFactor;
                        Vector2d axis = fLisans.GetAxisVector(404, 456);
                        Vector2d step = LayProp.RotateVector(ref axis, angle, '\u0321', '\u036A');
                        step = RebarMessages.ScaleVector(step, length, 286, '\u017E');
                        point = DocReac.OffsetPoint(point, step, 564, 529);

                        string text = Utils.GetLayerName(donati, i);
                        // A label equal to the decoded string is replaced by the formatted segment
                        // length.
                        if (dpTextStyle.StringMatches<string, string>(text, RebarNative.DecodeString(31, 6, 312221391, 28), '\u0383', '\u03C0'))
                            text = fLisans.FormatValue<string>(ref length, StringTables.DecodeString(1776710992, '\u008F', 2, null), 637, 596);

                        texts.Add(text);
                        points.Add(point);
                    }

                    fDemirTip.CommitTransaction<Transaction>(tr, 137, 250);
                }
                catch
                {
                    // Any exception empties both lists and aborts the transaction. The empty point
                    // list then makes blkFromDonati return false.
                    points.Clear();
                    texts.Clear();
                    dpTextStyle.AbortTransaction<Transaction>(tr, '\u0354', 883);
                    return false;
                }

                double minX, minY, maxX, maxY;
                GetBounds(out minX, out minY, out maxX, out maxY);
                double dx = minX < 0d ? IconResources.ApplyMathOperation(minX, 327, '\u011F') : 0d;
                // Negative y values are shifted up. For example, a minY of -12 adds 12 to every y,
                // so the lowest point sits at 0.
                double dy = minY < 0d ? Math.Abs(minY) : 0d;
                for (int i = 0; i < points.Count; i++)
                {
                    points[i] = new Point2d(points[i].X + dx, points[i].Y + dy);
                }
            }
            return true;
        }
        #endregion subs

        /// <summary>
        /// Holds WinForms control fields for a details window. The constructor is empty, so every
        /// control field stays null unless set elsewhere.
        /// </summary>
        internal sealed class DetailsForm
        {
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label WidthLabel;
            internal System.Windows.Forms.Label HeightLabel;
            internal System.Windows.Forms.Label CountLabel;
            internal System.Windows.Forms.Label NameLabel;
            internal System.Windows.Forms.PictureBox LogoPicture;
            internal System.Windows.Forms.PictureBox PreviewPicture;
            internal System.Windows.Forms.Button CloseButton;
            internal System.Windows.Forms.ToolTip HelpToolTip;
            internal System.Windows.Forms.GroupBox OptionsGroup;
            internal System.Windows.Forms.Label ScaleLabel;
            internal System.Windows.Forms.Label AngleLabel;
            internal System.Windows.Forms.Label LengthLabel;
            internal System.Windows.Forms.Label SpacingLabel;
            internal System.Windows.Forms.Label CoverLabel;
            internal System.Windows.Forms.Label DiameterLabel;
            internal System.Windows.Forms.Label CountValueLabel;

            internal DetailsForm()
            {
            }
        }
    }
}
