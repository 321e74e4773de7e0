/*
 * Draws a rectangular outline with two dimensions, marker lines and a balloon, mirrored block
 * inserts along the sides, paired dimensions from stored point lists, and a stack of evenly spaced
 * horizontal lines. BuildOutline stores the outline's first corner in EndPoint, which DrawBarMarks
 * and DrawBlocks read through Resources2.GetCoordinate, so their output lines up with the outline
 * only when BuildOutline runs first. Sizes come from model.ProjectIndex.A (width) and B (height),
 * and evenly spaced items divide the span inside the covers by the repeat count minus one.
 * ClearLists empties the model's id collections, then draws either with DrawRows or with
 * GenerateDrawing, depending on UseSarAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;
using Autodesk.AutoCAD.DatabaseServices;
using Properties;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        /// <summary>
        /// Draws one horizontal line, then BarXRep vertical lines stepping right from the same
        /// start x, and places a balloon for model.EntityId past the horizontal line's right end.
        /// </summary>
        private void DrawBarMarks()
        {
            double fRot = model.Rotation;
            string fLay = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.DonatiTnm];
            // The start x includes Scale + Rotation, the same sum used as fCover below, so the
            // first vertical line sits one cover in from the left.
            double fx = Resources2.GetCoordinate(ref EndPoint, 940, 961) + model.Scale + fRot;
            double fyStart = Resources2.GetCoordinate(ref EndPoint, 806, 840) + model.ProjectIndex.B + Margin;

            double fxEnd = Resources2.GetCoordinate(ref EndPoint, 356, 265) + model.ProjectIndex.A + BaseWidth;
            double fyEnd = fyStart;
            AssemblyResolver.AssemblyResolver2.AddLineBetween(new Point3d(fx, fyStart, 0), new Point3d(fxEnd, fyEnd, 0), fLay, '©', 236);

            double fCover = model.Scale + fRot;
            // Example: A = 400, fCover = 40 and BarXRep = 5 give (400 - 80) / 4 = 80, so lines
            // fall at offsets 0, 80, 160, 240 and 320. With BarXRep = 1 the divisor is zero, but
            // the loop draws its single line before the step is used.
            double fStep = (model.ProjectIndex.A - 2d * fCover) / (model.ProjectIndex.BarXRep - 1);
            double fyBar = Resources2.GetCoordinate(ref EndPoint, 877, 771) + model.ProjectIndex.B - model.Scale;
            fyEnd = Resources2.GetCoordinate(ref EndPoint, 565, 603) + model.ProjectIndex.B + Margin;

            for (int i = 0; i < model.ProjectIndex.BarXRep; i++)
            {
                AssemblyResolver.AssemblyResolver2.AddLineBetween(new Point3d(fx, fyBar, 0), new Point3d(fx, fyEnd, 0), fLay, 'u', 48);
                fx += fStep;
            }

            // fyEnd was reassigned to the vertical lines' far end, so the balloon sits at that
            // height, Gap to the right of the horizontal line's end.
            fxEnd += Gap;
            Utils.InsertBalloonForEntity(new Point3d(fxEnd, fyEnd, 0), model.EntityId);
        }

        /// <summary>
        /// The first loop inserts the block in pairs at the left and right inner edges, stepping up
        /// the height. The second loop inserts along the bottom and top inner edges, covering only
        /// the positions between the corners, since the first loop already fills the corners.
        /// </summary>
        private void DrawBlocks()
        {
            Database fDb = cmdKolon.ResourceResolver.GetDatabase(161, '¿');
            string fPath = LANTAVO.Main.ProjectGlobals.SUPTPATH;
            string fName = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219060148);

            double fCover = model.Scale + model.Rotation;
            // The block scale is twice Rotation; for example, Rotation = 8 gives 16 in x and y.
            double fScale = 20d * model.Rotation / 10d;
            double fStep = (model.ProjectIndex.B - 2d * fCover) / (model.ProjectIndex.BarYRep - 1);

            double fxLeft = Resources2.GetCoordinate(ref EndPoint, 503, 410) + fCover;
            double fxRight = Resources2.GetCoordinate(ref EndPoint, 322, 303) + model.ProjectIndex.A - fCover;
            double fy = Resources2.GetCoordinate(ref EndPoint, 979, 957) + fCover;

            for (int i = 0; i < model.ProjectIndex.BarYRep; i++)
            {
                Point3d fInsPt = new Point3d(fxLeft, fy, 0);
                Block fInsert = new Block(fDb, fPath, fName,
                    AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219060109));
                AssemblyResolver.SetInsertScale(fInsert, new Scale3d(fScale, fScale, 1), '"', 'S');
                AssemblyResolver.SetInsertPoint(fInsert, fInsPt, 171, 'Ó');
                cmdKolon.ResourceResolver.SetInsertLayer(fInsert, LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Donati], 398, 'Ƽ');

                // A failed preparation ends the whole method; inserts already placed stay in the
                // drawing.
                if (!AssemblyResolver.PrepareAndInsert(fInsert, 211, 'Ø'))
                    return;

                AssemblyResolver.PrepareAndInsert(fInsert, 141, '\u0081');
                // The same Block instance is reused for the mirrored insert by moving its
                // insertion point to fxRight.
                AssemblyResolver.SetInsertPoint(fInsert, new Point3d(fxRight, fy, 0), 399, 'Ƿ');
                AssemblyResolver.PrepareAndInsert(fInsert, 755, '˿');
                fy += fStep;
            }

            fStep = (model.ProjectIndex.A - 2d * fCover) / (model.ProjectIndex.BarXRep - 1);
            fxLeft = Resources2.GetCoordinate(ref EndPoint, 770, 879) + fCover;
            fy = Resources2.GetCoordinate(ref EndPoint, 91, 53) + fCover;
            double fyTop = Resources2.GetCoordinate(ref EndPoint, 261, 363) + model.ProjectIndex.B - fCover;

            // The loop skips i = 0 and the last index. With BarXRep = 4 it places i = 1 and 2 on
            // both the bottom and the top. With BarXRep of 2 or less it places nothing.
            for (int i = 1; i < model.ProjectIndex.BarXRep - 1; i++)
            {
                Point3d fInsPt = new Point3d(fxLeft + i * fStep, fy, 0);
                Block fInsert = new Block(fDb, fPath, fName,
                    AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219060110));
                AssemblyResolver.SetInsertScale(fInsert, new Scale3d(fScale, fScale, 1), '϶', '·');
                fInsert.InsPt = fInsPt;
                fInsert.InsLayer = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Donati];

                if (!fInsert.prepareExt())
                    return;

                fInsert.insert();
                // The same instance is moved straight up to fyTop for the matching insert on the
                // top edge.
                fInsert.InsPt = new Point3d(fxLeft + i * fStep, fyTop, 0);
                fInsert.insert();
            }
        }

        /// <summary>
        /// Builds the closed rectangle from its first corner: right by A, up by B, then left by A.
        /// It records EndPoint and two pairs of dimension points offset by Margin.
        /// </summary>
        private void BuildOutline()
        {
            List<Point2d> fPointsF = new List<Point2d>();

            string fLay = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.Kolon];

            double x = Resources2.GetCoordinate(ref AnchorPoint, 394, 487) + model.Gap + (model.ProjectIndex.A - Offset) / 2;
            double y = Resources2.GetCoordinate(ref AnchorPoint, 245, 155) + model.Top + model.Radius;

            // EndPoint is the shared reference corner that the other drawing methods read.
            EndPoint = new Point3d(x, y, 0);
            fPointsF.Add(new Point2d(x, y));

            // fDim1a and fDim2a lie Margin to the left of the left edge and give the height
            // dimension. fDim2 and fDim1 lie Margin above the top edge and give the width
            // dimension.
            Point3d fDim1a = new Point3d(x - Margin, y, 0);

            x += model.ProjectIndex.A;
            fPointsF.Add(new Point2d(x, y));

            y += model.ProjectIndex.B;
            fPointsF.Add(new Point2d(x, y));

            Point3d fDim1 = new Point3d(x, y + Margin, 0);

            x -= model.ProjectIndex.A;
            fPointsF.Add(new Point2d(x, y));

            Point3d fDim2 = new Point3d(x, y + Margin, 0);
            Point3d fDim2a = new Point3d(x - Margin, y, 0);

            Utils.addPline(cmdKolon.ResourceResolver.GetDatabase(702, 'ʠ'), fPointsF, fLay, true);

            // dimenzije
            AssemblyResolver.AddDimension<string, string>(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 2, 219060121),
                fDim1a, fDim2a, MaxValue, null, true, false, 354, 287);
            Utils.addDim(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 6, 219060125),
                fDim2, fDim1, MaxValue, (string)null, true, false);
        }

        /// <summary>
        /// Besides clearing, this always triggers a redraw, so calling it rebuilds the drawing.
        /// </summary>
        private void ClearLists()
        {
            model.SelectedIds.Clear();
            model.EntityIds.Clear();
            ObjectIds.Clear();
            model.HiddenIds.Clear();
            model.IdsByLayer.Clear();
            model.ColumnsByName.Clear();

            if (model.ProjectIndex.UseSarAll)
                DrawRows();
            else
                GenerateDrawing();
        }

        private void DrawDimensions2()
        {
            // Points are consumed in pairs, so an empty, single or odd-length list draws nothing
            // and also skips the Vertices dimensions.
            if (model.Points.Count < 2)
                return;

            if (model.Points.Count % 2 > 0)
                return;

            string fLay = AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 6, 219060125);

            for (int i = 0; i < model.Points.Count;)
            {
                if (i + 1 > model.Points.Count)
                    return;
                AssemblyResolver.AddDimension<string, string>(fLay, model.Points[i], model.Points[i + 1], MaxValue, null, true, false, 501, 392);
                i += 2;
            }

            // Vertices are handled only after Points has passed its checks. An odd count here
            // skips only the vertex dimensions.
            if (model.Vertices.Count >= 2)
            {
                if (model.Vertices.Count % 2 > 0)
                    return;

                for (int i = 0; i < model.Vertices.Count;)
                {
                    if (i + 1 > model.Vertices.Count)
                        return;
                    AssemblyResolver.AddDimension<string, string>(fLay, model.Vertices[i], model.Vertices[i + 1], MaxValue, null, true, false, 640, 765);
                    i += 2;
                }
            }
        }

        /// <summary>
        /// Draws horizontal lines from the bottom cover upward, Eas apart, then passes the bottom
        /// and top of the stack with the step to ProcessElements.
        /// </summary>
        private void DrawRows()
        {
            double fy = 0d;
            double fCovBot = model.ProjectIndex.EtrABA;
            double fCovTop = model.ProjectIndex.EtrUBA;
            double fStep = model.ProjectIndex.Eas;
            string fLay = LANTAVO.Main.ProjectGlobals.LAYS[LANTAVO.Main.LayName.DonatiInce];

            double fxStart = Resources2.GetCoordinate(ref AnchorPoint, 906, 999) + model.Gap + model.Scale;
            // The lines span the width A minus Scale on each side.
            double fxEnd = fxStart + model.ProjectIndex.A - 2d * model.Scale;

            double fHeight = model.ProjectIndex.H - fCovBot - fCovTop;
            if (model.ProjectIndex.Alt == KolonOturma.Temel)
                fHeight += model.ProjectIndex.TemelYuk;

            // Example: H = 300, both covers 5 and Eas = 10 give 290 / 10 = 29, plus 1 = 30 lines,
            // from the bottom cover up to 290 above it.
            int fCount = (int)(fHeight / fStep) + 1;
            for (int i = 0; i < fCount; i++)
            {
                fy = Resources2.GetCoordinate(ref AnchorPoint, 826, 852) + fCovBot + i * fStep;
                AssemblyResolver.AssemblyResolver2.AddLineBetween(new Point3d(fxStart, fy, 0), new Point3d(fxEnd, fy, 0), fLay, 'ͫ', 814);
            }

            // The dimension x lies to the right of the outline, beyond A plus twice Gap plus
            // MaxValue.
            double fxDim = Resources2.GetCoordinate(ref AnchorPoint, 214, 187) + 2d * model.Gap + model.ProjectIndex.A + MaxValue;
            // fy still holds the last drawn line's y, so it marks the top of the stack.
            Point2d fTop = new Point2d(fxDim, fy);
            fy = Resources2.GetCoordinate(ref AnchorPoint, 852, 826) + fCovBot;
            Point2d fBottom = new Point2d(fxDim, fy);

            ProcessElements(fBottom, fTop, fStep);
        }
    }
}
