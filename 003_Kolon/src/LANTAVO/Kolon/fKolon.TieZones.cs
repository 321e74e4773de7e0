/*
 * Draws the horizontal tie lines of a column elevation in three stacked zones: a lower zone at
 * spacing Eas, a middle zone at spacing Eao and an upper zone at Eas again. Each zone starts from
 * the rowY left by the zone below it. After each zone, GenerateDrawing passes the zone's start and
 * end points on the dimension line, plus its spacing, to ProcessElements. ProcessElements places
 * bar rows and side rows, creates a CDemir tie through CreateDemir for each Karo entry in Columns,
 * and files grouped column ids into model.IdsByLayer. rowY, model.Vertices, model.Flags and Offset
 * carry state between calls, so the zones must run in this order.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANTAVO.Kolon
{
    public partial class fKolon : System.Windows.Forms.Form
    {
        private void GenerateDrawing()
        {
            double rowY = 0;
            double height = 0;
            double bottomCover = model.ProjectIndex.EtrABA;
            double topCover = model.ProjectIndex.EtrUBA;
            string layer = ProjectGlobals.LAYS[LayName.DonatiInce];
            double spacing = model.ProjectIndex.Eas;
            double middleSpacing = model.ProjectIndex.Eao;

            // x and y are the left and right ends of every tie line, so each line is A minus two
            // Scale long; for example, A = 40 and Scale = 2.5 give 35.
            double x = global::Properties.Resources2.GetCoordinate(ref AnchorPoint, 26, 119) + model.Gap + model.Scale;
            double y = x + model.ProjectIndex.A - 2 * model.Scale;
            double markX = global::Properties.Resources2.GetCoordinate(ref AnchorPoint, 791, 890) + 2 * model.Gap + model.ProjectIndex.A + BaseWidth;
            double dimX = markX + MaxValue;

            // The lower zone spans SarBot minus the bottom cover, and TemelYuk is added when the
            // column sits on a Temel.
            height = model.ProjectIndex.SarBot - bottomCover;
            if (model.ProjectIndex.Alt == KolonOturma.Temel)
            {
                height += model.ProjectIndex.TemelYuk;
            }

            // The extra row makes the last row reach or pass the zone height: height 75 and
            // spacing 10 give (int)7.5 + 1 = 8, and 70 < 75 raises that to 9 rows (last at 80).
            // Height 70 stays at 8 rows, with the last row at 70.
            int count = (int)(height / spacing) + 1;
            if ((count - 1) * spacing < height)
            {
                count++;
            }

            // rowY keeps the last row's Y after the loop and becomes the base of the middle zone;
            // if count is zero or less, no row is drawn and rowY stays 0.
            for (int i = 0; i < count; i++)
            {
                rowY = global::Properties.Resources2.GetCoordinate(ref AnchorPoint, 315, 341) + bottomCover + i * spacing;
                AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(new Point3d(x, rowY, 0), new Point3d(y, rowY, 0), layer, '\u03F3', 950);
            }

            Point2d start;
            Point2d end = new Point2d(dimX, rowY);
            double markY;
            // With a positive bottom cover, two marker vertices are recorded and the dimension
            // starts above the cover; otherwise only the start point is taken from AnchorPoint.
            if (bottomCover > 0)
            {
                markY = global::Properties.Resources2.GetCoordinate(ref AnchorPoint, 1020, 914) + bottomCover;
                model.Vertices.Add(new Point3d(markX, markY, 0));
                start = new Point2d(dimX, markY);
                markY = global::Properties.Resources2.GetCoordinate(ref AnchorPoint, 150, 248);
                model.Vertices.Add(new Point3d(markX, markY, 0));
            }
            else
            {
                start = new Point2d(dimX, global::Properties.Resources2.GetCoordinate(ref AnchorPoint, 752, 670));
            }
            ProcessElements(start, end, spacing);

            // The middle zone height is the layout value minus both SarBot and SarTop, and its
            // count is truncated with no extra row: 200 / 15 gives 13 rows.
            height = AssemblyResolver.AssemblyResolver2.GetLayoutValue<CKolon>(model.ProjectIndex, 966, 1013) - (model.ProjectIndex.SarBot + model.ProjectIndex.SarTop);
            count = (int)(height / middleSpacing);
            // The middle dimension starts one spacing above the last lower row, and vertices are
            // recorded at that point and at the last lower row.
            markY = rowY + middleSpacing;
            start = new Point2d(dimX, markY);
            model.Vertices.Add(new Point3d(markX, markY, 0));
            markY -= middleSpacing;
            model.Vertices.Add(new Point3d(markX, markY, 0));

            for (int i = 0; i < count; i++)
            {
                rowY += middleSpacing;
                AssemblyResolver.AssemblyResolver2.AddLineBetween<string>(new Point3d(x, rowY, 0), new Point3d(y, rowY, 0), layer, 'E', 0);
            }

            // The middle dimension ends one spacing below the last middle row.
            end = new Point2d(dimX, rowY - middleSpacing);
            ProcessElements(start, end, middleSpacing);

            // The upper zone's vertices pair the last middle row with the point one spacing below
            // it.
            markY = rowY;
            start = new Point2d(dimX, markY);
            model.Vertices.Add(new Point3d(markX, markY, 0));
            markY -= middleSpacing;
            model.Vertices.Add(new Point3d(markX, markY, 0));

            // Unlike the lower zone, this count has no correction step, so the last row may fall
            // short of the zone height.
            height = model.ProjectIndex.H - AssemblyResolver.AssemblyResolver2.GetLayoutValue<CKolon>(model.ProjectIndex, 246, 197) + model.ProjectIndex.SarTop - topCover;
            count = (int)(height / spacing) + 1;

            for (int i = 0; i < count; i++)
            {
                rowY += spacing;
                Utils.addLine(new Point3d(x, rowY, 0), new Point3d(y, rowY, 0), layer);
            }

            end = new Point2d(dimX, rowY);
            ProcessElements(start, end, spacing);
        }

        /// <summary>
        /// Handles one zone: x and y are its start and end on the dimension line, and gap is its
        /// spacing.
        /// </summary>
        private void ProcessElements(Point2d x, Point2d y, double gap)
        {
            double width = model.ProjectIndex.A - 2 * model.Scale;
            double depth = model.ProjectIndex.B - 2 * model.Scale;
            PlaceBarRow(x, y, width, depth, gap);
            // Offset is reset to A here, and each CreateDemir call below advances it.
            Offset = model.ProjectIndex.A;

            // Flags restarts at 1 for each zone; every tie polyline that is created increments it,
            // and CreateDemir reads it for PozLblLev.
            model.Flags = 1u;
            foreach (CColEtr etr in Columns)
            {
                if (etr.Tip == ColEtrType.Karo)
                {
                    CreateDemir(x, y, gap);
                }
            }

            List<CColEtr> tempB;
            ObjectId uid;
            // A square section (A == B) needs one side row from the IsTipZero entries. Otherwise
            // two rows are placed, with the first id stored in model.EntityIds and the second in
            // ObjectIds.
            if (model.ProjectIndex.A == model.ProjectIndex.B)
            {
                tempB = Columns.Where(BarFilters.Instance.IsTipZero).ToList();
                uid = PlaceSideRow(x, y, tempB, gap);
                if (!global::Properties.Resources2.IsObjectIdNull(ref uid, 606, 634))
                {
                    model.EntityIds.Add(uid);
                }
            }
            else
            {
                tempB = Columns.Where(BarFilters.Instance.MatchesTipOneKey).ToList();
                uid = PlaceSideRow(x, y, tempB, gap);
                if (!global::Properties.Resources2.IsObjectIdNull(ref uid, 551, 515))
                {
                    model.EntityIds.Add(uid);
                }

                tempB = Columns.Where(BarFilters.Instance.MatchesTipTwoKey).ToList();
                uid = PlaceSideRow(x, y, tempB, gap);
                if (!global::Properties.Resources2.IsObjectIdNull(ref uid, 84, 112))
                {
                    ObjectIds.Add(uid);
                }
            }

            AssemblyResolver.AssemblyResolver2.GetEditor(878, '\u0307');
            tempB = Columns.Where(BarFilters.Instance.IsTipOne).ToList();

            // IsTipOne entries are grouped by text and then by label, and each inner group is
            // placed as one bar column; a group whose placement returns a null id is skipped.
            foreach (List<CColEtr> group in tempB.GroupBy(BarFilters.Instance.GetColEtrText).Select(BarFilters.Instance.ToGroupList).ToList())
            {
                foreach (List<CColEtr> bars in group.GroupBy(BarFilters.Instance.GetColEtrLabel).Select(BarFilters.Instance.GroupToList).ToList())
                {
                    uid = PlaceBarColumn(x, y, bars, gap);
                    if (global::Properties.Resources2.IsObjectIdNull(ref uid, 220, 248))
                    {
                        continue;
                    }

                    string key = (string)AssemblyResolver.FormatText<object, object, string>(
                        AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219060052),
                        global::Properties.Resources2.GetLayoutText<CColEtr>(bars[0], 148, '\u00CE'),
                        global::Properties.Resources2.GetLayoutText<CColEtr>(bars[0], 254, '\u00A7'),
                        '\u009F', 238);

                    // The first group for a key creates its id collection and records bars[0] in
                    // ColumnsByName. Later groups with the same key only append their id, so
                    // ColumnsByName keeps the first group's entry.
                    if (!model.IdsByLayer.ContainsKey(key))
                    {
                        ObjectIdCollection tempUid = new ObjectIdCollection();
                        AssemblyResolver.AddObjectId<ObjectIdCollection>(tempUid, uid, '\u02ED', 742);
                        model.IdsByLayer.Add(key, tempUid);
                        model.ColumnsByName.Add(key, bars[0]);
                    }
                    else
                    {
                        model.IdsByLayer[key].Add(uid);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one CDemir tie record for the zone between x and y at spacing gap and draws it as
        /// a polyline.
        /// </summary>
        private void CreateDemir(Point2d x, Point2d y, double gap)
        {
            string layer = ProjectGlobals.LAYS[LayName.AralikOk];
            // Leg length is half the inner width (A minus two Scale), multiplied by the result of
            // ApplyMathFunction on 2.
            double length = (model.ProjectIndex.A - 2 * model.Scale) / 2 * global::Properties.Resources2.ApplyMathFunction(2d, 151, '\u00F7');
            CDemir demir = new CDemir();
            double distance = cmdKolon.GetDistance(ref x, y, 338, 259);
            int dia = model.ProjectIndex.EtrDia;

            // Min equals Max on every size, so each leg is fixed. Legs A and B use the computed
            // length with multiplier 2, and legs C and D use EtrDia times Rotation with multiplier
            // 1.
            demir.SizeA.Multiplier = 2;
            demir.SizeA.Min = length;
            demir.SizeA.Max = length;
            demir.LabelA = cmdKolon.GetBackgroundImage(ref demir.SizeA, '\u009A', 204);

            demir.SizeB.Multiplier = 2;
            demir.SizeB.Min = length;
            demir.SizeB.Max = length;
            demir.LabelB = cmdKolon.GetBackgroundImage(ref demir.SizeB, '\0', 86);

            demir.SizeC.Multiplier = 1;
            demir.SizeC.Min = dia * model.Rotation;
            demir.SizeC.Max = dia * model.Rotation;
            demir.LabelC = cmdKolon.GetBackgroundImage(ref demir.SizeC, '\u03C0', 918);

            demir.SizeD.Multiplier = 1;
            demir.SizeD.Min = dia * model.Rotation;
            demir.SizeD.Max = dia * model.Rotation;
            demir.LabelD = cmdKolon.GetBackgroundImage(ref demir.SizeD, '\u00F2', 164);

            demir.Dia = dia;
            demir.DTip = DemirTipi.Etriye;
            demir.Formula = FormulaType.Normal;
            // GapEx is pinned to this zone's spacing, so the tie record carries the same gap the
            // lines were drawn with.
            demir.GapEx.Multiplier = 1;
            demir.GapEx.Max = gap;
            demir.GapEx.Min = gap;
            demir.IncludeBOM = true;
            demir.Mult = 1;
            demir.GrpAdet = model.ProjectIndex.BenzerAdet;
            demir.Note = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219060836);
            demir.PozType = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 1, 219060206);
            demir.IsGap = true;

            // The count is the distance truncated by gap plus one: a distance of 100 at gap 10
            // gives 11 ties.
            cmdKolon.ResourceResolver.SetQuantity<CDemir>(demir, (int)(distance / gap) + 1, 407, '\u0190');
            int quantity = cmdKolon.ResourceResolver.GetQuantity<CDemir>(demir, 15, 70);
            demir.QtyLabel = quantity.ToString();

            demir.Pozs = EtiketTipi.EtrKesit;
            // The label level sits one above the current Flags, so successive ties in a zone get
            // rising levels.
            demir.PozLblLev = model.Flags + 1u;
            demir.Sistem = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 8, 219060844);
            AssemblyResolver.AssemblyResolver2.HasLength(ref demir, 690, '\u02CF');

            Point2d start = new Point2d(AssemblyResolver.AssemblyResolver2.GetPointLength(ref x, 343, '\u0154'), AssemblyResolver.AssemblyResolver2.GetPointLength(ref x, 632, '\u027C'));
            Point2d end = new Point2d(AssemblyResolver.AssemblyResolver2.GetPointLength(ref y, 920, '\u039B'), AssemblyResolver.AssemblyResolver2.GetPointLength(ref y, 817, '\u0335'));

            ObjectId uid = AssemblyResolver.AssemblyResolver2.AddPolyline<CDemir, string>(demir, start, end, layer, model.Rotation, true, StructuralRole.Kolon, true, 183, '\u00CD');
            // Only a created polyline is stored in HiddenIds, bumps Flags and advances Offset by
            // BaseHeight.
            if (!uid.IsNull)
            {
                model.HiddenIds.Add(uid);
                model.Flags = model.Flags + 1u;
                Offset += BaseHeight;
            }

            // Offset advances by A whether or not the polyline was created.
            Offset += model.ProjectIndex.A;
        }
    }
}
