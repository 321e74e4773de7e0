/*
 * Provides an AutoCAD draw jig that lets the user drag a balloon marker around a base point, plus
 * small static helpers that each forward one property access or library call. The constructor
 * reads a style value and the unit scale, and callers set fields such as basePoint, rotation,
 * spacing and lineCount before the jig runs. On each cursor sample, Sampler ignores repeated
 * points and otherwise calls UpdateDirection. UpdateDirection stores in direction and side which
 * way the cursor lies along and across the rotated axis. WorldDraw reads those two signs to place
 * the ticks, the leader and the circle.
 */
using System;
using System.Security;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using LANTAVO.Main;

namespace App.Icons
{

    class BalloonPlacementJig : Autodesk.AutoCAD.EditorInput.DrawJig
    {
        /// <summary>
        /// Last sampled cursor point, which Sampler compares against so an unchanged cursor causes
        /// no recalculation or redraw.
        /// </summary>
        private Point3d lastPoint = BlockPlacementJig.OriginPoint(312, 295);
        internal Point3d basePoint;
        internal double rotation;
        internal double spacing;
        internal double baseSize;
        internal double lineCount;
        internal double offset;
        /// <summary>
        /// Written only by ComputeExtent, so it is stale until that method is called after baseSize
        /// or offset change.
        /// </summary>
        internal double totalExtent;
        internal double dimStyleValue;
        internal double Scale;
        /// <summary>
        /// Either 1 or -1 once UpdateDirection has run, and 0 before the first sample. Before that,
        /// the leader and the circle offset in WorldDraw are multiplied by zero.
        /// </summary>
        internal double direction;
        /// <summary>
        /// Either 1 or -1 once UpdateDirection has run, and 0 before the first sample, which makes
        /// tickLength in WorldDraw zero.
        /// </summary>
        internal double side;

        public BalloonPlacementJig()
        {
            dimStyleValue = dpDimStyle.GetProjectValue<CProject>(ProjectGlobals.CurrentProject, 503, 'ǚ');
            Scale = ProjectGlobals.UnitScale;
        }

        internal void ComputeExtent()
        {
            // For example, baseSize 25 and Scale 1 give 2.5. With dimStyleValue 3 and offset 1,
            // totalExtent becomes 6.5.
            double sizePart = baseSize * Scale / 10d;
            double offsetPart = offset;
            totalExtent = dimStyleValue + sizePart + offsetPart;
        }

        private void UpdateDirection(Point3d point)
        {
            Point2d OrgPnt = new Point2d(RebarNative.GetPointX(ref basePoint, 'đ', 'ũ'), DbReacKir.ReadPointY(ref basePoint, 325, 373)),
            cursor = new Point2d(RebarNative.GetPointX(ref point, 'Ä', '¼'), DbReacKir.ReadPointY(ref point, 728, 744));
            Vector2d axis = fLisans.GetAxisVector(855, 779);
            Vector2d Axs = RebarMessages.ScaleVector(RebarMessages.ScaleVector(LayProp.RotateVector(ref axis, rotation, '\u0380', 'ϋ'), 10d, 448, 'Ơ'), Scale, 175, 'Ï');
            Point2d ahead = DocReac.OffsetPoint(OrgPnt, Axs, 716, 745),
            behind = BlockPlacementJig.OffsetPoint2d(OrgPnt, Axs, 'Ɍ', 'ɀ');
            // The comparison is strict, so a cursor exactly halfway between the two probe points
            // yields -1.
            direction = LANTAVO.DemMetraj.fBalon.GetDistance2d(ref cursor, ahead, 'Ĩ', 343) < LANTAVO.DemMetraj.fBalon.GetDistance2d(ref cursor, behind, 'ı', 334) ? 1 : -1;
            // Turning the axis a quarter turn lets the same nearest-point test decide on which
            // side of the axis line the cursor lies.
            Axs = Axs.RotateBy(Math.PI / 2);
            ahead = OrgPnt + Axs;
            behind = OrgPnt - Axs;
            side = cursor.GetDistanceTo(ahead) < cursor.GetDistanceTo(behind) ? 1 : -1;
            // Recorded only after both signs are updated, so Sampler's next comparison matches the
            // state that was actually computed.
            lastPoint = point;
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions options = new JigPromptPointOptions(StringTables.DecodeString(1776713051, 'Ô', 2, null));
            PromptPointResult result = DbReacKir.AcquireJigPoint<JigPromptPointOptions, JigPrompts>(prompts, options, 371, 308) as PromptPointResult;
            // Returning NoChange for the same point keeps AutoCAD from calling WorldDraw again
            // when the cursor has not moved.
            if (fProject.ArePointsEqual(this.lastPoint, LANTAVO.DemMetraj.fBalon.ExtractPickedPoint<PromptPointResult>(result, 595, 'ɵ'), 520, 'ȶ'))
                return SamplerStatus.NoChange;

            UpdateDirection(result.Value);
            return SamplerStatus.OK;
        }

        protected override bool WorldDraw(WorldDraw draw)
        {
            // Multiplying by side flips the ticks toward the cursor. The leader gap is unsigned
            // because direction is applied to the leader separately.
            double tickLength = 15d * Scale * side,
            leaderGap = 15d * Scale;

            Point2d current = new Point2d(RebarNative.GetPointX(ref basePoint, '˷', 'ʏ'), DbReacKir.ReadPointY(ref basePoint, 430, 414));
            Vector2d axis = fLisans.GetAxisVector(800, 892);
            Vector2d step = RebarMessages.ScaleVector(LayProp.RotateVector(ref axis, rotation, '\u0082', 'É'), spacing, 695, '˗');
            axis = fLisans.GetAxisVector(377, 293);
            Vector2d tick = RebarMessages.ScaleVector(LayProp.RotateVector(ref axis, rotation + Math.PI / 2, 'Ͻ', 'ζ'), tickLength, 602, 'Ⱥ');

            Point2d tickEnd = DocReac.OffsetPoint(current, tick, 889, 860);
            // The leader starts at the first tick's end by default, which suits a positive
            // direction.
            Point3d leaderStart = new Point3d(FlagState.ReadPointX(ref tickEnd, 61, 12), DocReac.ComputeScaledY(ref tickEnd, 185, 194), 0d);

            // Because lineCount is a double, the loop runs ceil(lineCount) times: 2.5 gives three
            // ticks, and zero or less gives none.
            for (int i = 0; i < lineCount; i++)
            {
                // The tick end is taken before current advances, so after the loop tickEnd belongs
                // to the last tick drawn.
                tickEnd = DocReac.OffsetPoint(current, tick, 778, 815);
                dpTextStyle.HasWorldLine<Geometry>(GetWorldGeometry<WorldDraw>(draw, 275, 292),
                    new Point3d(FlagState.ReadPointX(ref current, 73, 120), DocReac.ComputeScaledY(ref current, 813, 854), 0d),
                    new Point3d(FlagState.ReadPointX(ref tickEnd, 730, 747), DocReac.ComputeScaledY(ref tickEnd, 686, 725), 0d),
                    'Ϋ', 'Ϯ');
                current = DocReac.OffsetPoint(current, step, 445, 408);
            }

            // With a negative direction, the leader starts from the last tick instead of the
            // first, so it extends away from the row on the other end.
            if (direction < 0d)
                leaderStart = new Point3d(FlagState.ReadPointX(ref tickEnd, 527, 574), DocReac.ComputeScaledY(ref tickEnd, 740, 671), 0d);

            axis = fLisans.GetAxisVector(1023, 931);
            Vector2d leader = RebarMessages.ScaleVector(RebarMessages.ScaleVector(LayProp.RotateVector(ref axis, rotation, '˝', 'ʖ'), spacing * (lineCount - 1d) + leaderGap, 72, '('), direction, 362, 'Ċ');
            Point2d endPoint = new Point2d(leaderStart.X, leaderStart.Y) + leader;
            Point3d leaderEnd = new Point3d(endPoint.X, endPoint.Y, 0d);
            ((Geometry)draw.Geometry).WorldLine(leaderStart, leaderEnd);

            double radius = ProjectGlobals.CurrentProject.BalonScale / 2d;
            Vector2d toCenter = Vector2d.XAxis.RotateBy(rotation) * (spacing * (lineCount - 1d) + leaderGap + radius) * direction;
            endPoint = new Point2d(leaderStart.X, leaderStart.Y) + toCenter;
            Point3d center = new Point3d(endPoint.X, endPoint.Y, 0d);
            ((Geometry)draw.Geometry).Circle(center, radius, Vector3d.ZAxis);
            return true;
        }

        [SecuritySafeCritical]
        static BalloonPlacementJig()
        {
            // A static constructor runs once before the first instance is created or a static
            // member is used, so the resolvers are registered before any jig work.
            fProject.RegisterResolvers();
        }

        [SecuritySafeCritical]
        internal static bool PurgeBlock<T0, T1>(T0 database, T1 blockName, int seedA, int seedB) where T0 : Autodesk.AutoCAD.DatabaseServices.Database where T1 : class
        {
            return Braviro.Acad.Block.Purge((Autodesk.AutoCAD.DatabaseServices.Database)database, (string)(object)blockName);
        }

        [SecuritySafeCritical]
        internal static void SetControlVisible<T0>(T0 control, bool visible, int seedA, short seedB) where T0 : System.Windows.Forms.Control
        {
            control.Visible = visible;
        }

        [SecuritySafeCritical]
        internal static bool SetTableMargins<T0, T1>(T1 database, T0 styleName, double margin, char seedA, short seedB) where T0 : class where T1 : Autodesk.AutoCAD.DatabaseServices.Database
        {
            // The XOR of the two trailing arguments selects the margin. For example, 0 and 121
            // give 1, which sets the vertical margin. Any result other than 0 or 1 changes nothing
            // and still returns true.
            switch ((seedB ^ seedA) - 120)
            {
                case 0:
                    return Braviro.Acad.SymTbl.tbSetHorMargin((Autodesk.AutoCAD.DatabaseServices.Database)database, (string)(object)styleName, margin);
                case 1:
                    return Braviro.Acad.SymTbl.tbSetVerMargin((Autodesk.AutoCAD.DatabaseServices.Database)database, (string)(object)styleName, margin);
                default:
                    return true;
            }
        }

        [SecuritySafeCritical]
        internal static void SetCellValue<T0, T1>(T1 cell, T0 value, short seedA, short seedB) where T1 : System.Windows.Forms.DataGridViewCell
        {
            cell.Value = (object)value;
        }

        [SecuritySafeCritical]
        internal static Point3d GetLabelPoint<T0>(T0 label, char seedA, short seedB) where T0 : Braviro.Rebar.Donati
        {
            return ((Braviro.Rebar.Donati)label).LabelTextPoint;
        }

        [SecuritySafeCritical]
        internal static void SetCellStyle<T0, T1>(T0 band, T1 style, char seedA, int seedB) where T0 : System.Windows.Forms.DataGridViewBand where T1 : System.Windows.Forms.DataGridViewCellStyle
        {
            band.DefaultCellStyle = style;
        }

        [SecuritySafeCritical]
        internal static Autodesk.AutoCAD.DatabaseServices.Database GetCurrentDatabase(short seedA, int seedB)
        {
            Autodesk.AutoCAD.Runtime.RXObject current = Braviro.Acad.Dbase.GetCurDwg();
            // The as-cast yields null when the current drawing object is not a Database.
            return (object)current as Autodesk.AutoCAD.DatabaseServices.Database;
        }

        [SecuritySafeCritical]
        internal static void SetRowHeaderMode<T0>(T0 grid, System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode mode, short seedA, short seedB) where T0 : System.Windows.Forms.DataGridView
        {
            grid.RowHeadersWidthSizeMode = mode;
        }

        [SecuritySafeCritical]
        internal static void SetDashedLine<T0>(T0 options, bool dashed, char seedA, short seedB) where T0 : PromptCornerOptions
        {
            ((PromptCornerOptions)options).UseDashedLine = dashed;
        }

        [SecuritySafeCritical]
        internal static int FindIndex<T0>(T0 text, char value, int startIndex, char seedA, short seedB) where T0 : class
        {
            // The cast throws when text is not a string, and IndexOf throws when startIndex
            // exceeds the string length. It returns -1 when the value is not found.
            return ((string)(object)text).IndexOf(value, startIndex);
        }

        [SecuritySafeCritical]
        internal static long GetTicks(ref DateTime date, int seedA, char seedB)
        {
            return date.Ticks;
        }

        [SecuritySafeCritical]
        internal static Aladdin.HASP.HaspStatus DecryptBlock<T0>(T0 hasp, byte[] data, int seedA, short seedB) where T0 : Aladdin.HASP.Hasp
        {
            return hasp.Decrypt(data);
        }

        [SecuritySafeCritical]
        internal static void SetLabelType<T0>(T0 balloon, uint value, char seedA, short seedB) where T0 : Braviro.Rebar.Balon
        {
            // The XOR of the trailing arguments minus 108 chooses the property: 0 sets LblType, 1
            // sets PozNo, and any other result leaves the balloon unchanged.
            switch ((seedB ^ seedA) - 108)
            {
                case 0:
                    ((Braviro.Rebar.Balon)balloon).LblType = value;
                    break;
                case 1:
                    ((Braviro.Rebar.Balon)balloon).PozNo = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetProjectName<T0, T1>(T1 project, T0 name, int seedA, short seedB) where T0 : class where T1 : CProject
        {
            ((CProject)project).Cizen = (string)(object)name;
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Graphics GetGraphics<T0>(T0 args, char seedA, char seedB) where T0 : System.Windows.Forms.DrawToolTipEventArgs
        {
            return args.Graphics;
        }

        [SecuritySafeCritical]
        internal static WorldGeometry GetWorldGeometry<T0>(T0 draw, short seedA, short seedB) where T0 : WorldDraw
        {
            object geometry = ((WorldDraw)draw).Geometry;
            // The as-cast yields null when the draw geometry is not a WorldGeometry. WorldDraw
            // passes this result straight to its drawing helper.
            return geometry as WorldGeometry;
        }

        [SecuritySafeCritical]
        internal static System.Collections.IDictionaryEnumerator GetDictionaryEnumerator<T0>(T0 table, int seedA, char seedB) where T0 : System.Collections.Hashtable
        {
            return table.GetEnumerator();
        }
    }
}
