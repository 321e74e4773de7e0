/*
 * Computes the centre points of a beam section's longitudinal bars as Point3d values with z of 0,
 * and looks up bar entries by key. Each point method clears the caller's collection and refills
 * it. Positions come from kiris.b and kiris.h, context.Angle, context.Offset, the bar diameter and
 * a stirrup thickness, measured from a base coordinate that BeamPrompts.GetPointCoordinate reads
 * from context.Location. GeneratePoints and AddAlternatePoints fill the bottom row, and
 * AddSpacedPoints fills the top row. FindDemir returns the entry of context.Members that matches a
 * key.
 */
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class Section
    {
        /// <summary>
        /// Returns false, with points left empty, when demir.Qty is below 4. Otherwise it places
        /// four base bars and adds extra bars according to Qty. Qty values from 5 to 14 have their
        /// own layouts. Any other Qty keeps only the four base bars and still returns true.
        /// </summary>
        bool GeneratePoints(CDemir demir, double diameter, ref Point3dCollection points)
        {
            double stirrup, step, startX, y, width, gap, x, spacing, maxWidth;
            int count;
            points.Clear();
            // The collection is cleared before this check, so a false result always comes with no
            // points.
            if (!(demir.Qty >= 4)) return false;
            // maxWidth sets how far apart the two inner base bars are. With DblEtrType 1, it is
            // half of the start member's largest SizeB. Otherwise it is the end member's full
            // largest SizeB.
            if (ProjectGlobals.CurrentProject.DblEtrType == 1)
            {
                maxWidth = context.StartMember.SizeB.Max / 2;
            }
            else
            {
                maxWidth = context.EndMember.SizeB.Max;
            }
            // Stirrup thickness is EtrDia1 scaled by Offset / 10. The same formula is used in all
            // three point methods.
            stirrup = kiris.EtrDia1 * context.Offset / 10;
            // Distance between the centres of the two outermost bars. For example, b = 30, Angle =
            // 2.5, diameter = 1.6 and stirrup = 0.8 give 30 - 5 - 1.6 - 1.6 = 21.8.
            width = kiris.b - 2 * context.Angle - diameter - 2 * stirrup;
            // Centre-to-centre spacing of the inner pair. For example, maxWidth = 10 gives a gap
            // of 10 - 1.6 - 0.8 = 7.6.
            gap = maxWidth - diameter - stirrup;
            // The bottom row sits h below the base coordinate, moved up by Angle, the stirrup and
            // half a bar.
            y = BeamPrompts.GetPointCoordinate(ref context.Location, 951, 963) - kiris.h + context.Angle + diameter / 2 + stirrup;
            startX = BeamPrompts.GetPointCoordinate(ref context.Location, 273, 354) + 10 * context.Offset + context.Angle + stirrup + diameter / 2;
            points.Add(new Point3d(startX, y, 0));
            // The inner pair is centred in the width. With the numbers above, the pair sits at
            // startX + 7.1 and startX + 14.7. That leaves two outer spans of 7.1 each.
            x = startX + (width - gap) / 2;
            points.Add(new Point3d(x, y, 0));
            x += gap;
            points.Add(new Point3d(x, y, 0));
            points.Add(new Point3d(startX + width, y, 0));
            // A quarter of the combined outer spans, which is half of one outer span. Cases 6 and
            // 7 use step / 2 to place a bar at the middle of each outer span, 3.55 / 2 = 1.775 in
            // from the edge. Cases 8, 10, 12 and 14 overwrite step with a division of the gap.
            step = (width - gap) / 4;
            count = demir.Qty;
            switch (count)
            {
                case 5:
                    // The bar for an odd count goes at the exact centre of the width.
                    InsertPoint(points, 2, new Point3d(startX + width / 2, y, 0), 417, 500);
                    break;
                case 6:
                    InsertPoint(points, 1, new Point3d(startX + step / 2, y, 0), 1005, 952);
                    InsertPoint(points, 4, new Point3d(startX + width - step / 2, y, 0), 241, 164);
                    break;
                case 7:
                    InsertPoint(points, 1, new Point3d(startX + step / 2, y, 0), 519, 594);
                    InsertPoint(points, 4, new Point3d(startX + width - step / 2, y, 0), 843, 798);
                    InsertPoint(points, 3, new Point3d(startX + width / 2, y, 0), 917, 960);
                    break;
                case 8:
                    // Places one bar in the middle of each outer span. It then splits the gap into
                    // thirds, giving two more bars inside the inner pair, for 8 in total.
                    spacing = (width - gap) / 4;
                    InsertPoint(points, 1, new Point3d(startX + spacing, y, 0), 957, 1000);
                    InsertPoint(points, 4, new Point3d(startX + width - spacing, y, 0), 320, 277);
                    step = gap / 3;
                    x = startX + (width - gap) / 2 + step;
                    InsertPoint(points, 3, new Point3d(x, y, 0), 604, 521);
                    x += step;
                    InsertPoint(points, 4, new Point3d(x, y, 0), 93, 8);
                    break;
                case 9:
                    // Same outer bars as case 8. The gap is split into quarters, and bars are
                    // added at its 1/4, centre and 3/4 points.
                    spacing = (width - gap) / 4;
                    InsertPoint(points, 1, new Point3d(startX + spacing, y, 0), 569, 620);
                    InsertPoint(points, 4, new Point3d(startX + width - spacing, y, 0), 209, 132);
                    step = gap / 4;
                    x = startX + (width - gap) / 2 + step;
                    InsertPoint(points, 3, new Point3d(x, y, 0), 741, 688);
                    InsertPoint(points, 4, new Point3d(startX + width / 2, y, 0), 1018, 943);
                    x += 2 * step;
                    InsertPoint(points, 5, new Point3d(x, y, 0), 451, 406);
                    break;
                case 10:
                    // Sixths of the outer spans put two bars in each outer span, at one third and
                    // two thirds of the way along.
                    spacing = (width - gap) / 6;
                    InsertPoint(points, 1, new Point3d(startX + spacing, y, 0), 311, 354);
                    InsertPoint(points, 2, new Point3d(startX + 2 * spacing, y, 0), 249, 172);
                    InsertPoint(points, 5, new Point3d(startX + width - 2 * spacing, y, 0), 124, 41);
                    InsertPoint(points, 6, new Point3d(startX + width - spacing, y, 0), 836, 785);
                    step = gap / 3;
                    x = startX + (width - gap) / 2 + step;
                    InsertPoint(points, 4, new Point3d(x, y, 0), 540, 585);
                    x += step;
                    InsertPoint(points, 5, new Point3d(x, y, 0), 210, 135);
                    break;
                case 11:
                    // Cases 11 to 14 append to the end with Add instead of inserting, so these
                    // collections are not ordered by x. Here there are three bars at quarter
                    // points of each outer span plus one at the centre. That gives 4 + 7 = 11.
                    spacing = (width - gap) / 8;
                    points.Add(new Point3d(startX + spacing, y, 0));
                    points.Add(new Point3d(startX + 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + 3 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - spacing, y, 0));
                    points.Add(new Point3d(startX + width - 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - 3 * spacing, y, 0));
                    points.Add(new Point3d(startX + width / 2, y, 0));
                    break;
                case 12:
                    spacing = (width - gap) / 8;
                    points.Add(new Point3d(startX + spacing, y, 0));
                    points.Add(new Point3d(startX + 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + 3 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - spacing, y, 0));
                    points.Add(new Point3d(startX + width - 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - 3 * spacing, y, 0));
                    step = gap / 3;
                    x = startX + (width - gap) / 2 + step;
                    points.Add(new Point3d(x, y, 0));
                    x += step;
                    points.Add(new Point3d(x, y, 0));
                    break;
                case 13:
                    spacing = (width - gap) / 8;
                    points.Add(new Point3d(startX + spacing, y, 0));
                    points.Add(new Point3d(startX + 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + 3 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - spacing, y, 0));
                    points.Add(new Point3d(startX + width - 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - 3 * spacing, y, 0));
                    step = gap / 4;
                    x = startX + (width - gap) / 2 + step;
                    points.Add(new Point3d(x, y, 0));
                    x += step;
                    points.Add(new Point3d(x, y, 0));
                    x += step;
                    points.Add(new Point3d(x, y, 0));
                    break;
                case 14:
                    // Fifths of each outer span give four bars per side, plus two bars at the gap
                    // thirds. That gives 4 + 10 = 14.
                    spacing = (width - gap) / 10;
                    points.Add(new Point3d(startX + spacing, y, 0));
                    points.Add(new Point3d(startX + 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + 3 * spacing, y, 0));
                    points.Add(new Point3d(startX + 4 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - spacing, y, 0));
                    points.Add(new Point3d(startX + width - 2 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - 3 * spacing, y, 0));
                    points.Add(new Point3d(startX + width - 4 * spacing, y, 0));
                    step = gap / 3;
                    x = startX + (width - gap) / 2 + step;
                    points.Add(new Point3d(x, y, 0));
                    x += step;
                    points.Add(new Point3d(x, y, 0));
                    break;
            }
            return true;
        }
        /// <summary>
        /// Spreads demir.Qty bars evenly along the top row, from startX to startX + width. Qty must
        /// be at least 2, because the step divides by Qty - 1. For example, width 21.8 with Qty 4
        /// gives a step of 7.2667.
        /// </summary>
        void AddSpacedPoints(CDemir demir, double diameter, ref Point3dCollection points)
        {
            double stirrup, step, width, startX, y;
            int i;
            points.Clear();
            stirrup = kiris.EtrDia1 * context.Offset / 10;
            // The top row is measured down from the base coordinate, by Angle, half a bar and the
            // stirrup.
            y = BeamPrompts.GetPointCoordinate(ref context.Location, 934, 978) - context.Angle - diameter / 2 - stirrup;
            startX = BeamPrompts.GetPointCoordinate(ref context.Location, 251, 136) + 10 * context.Offset + context.Angle + diameter / 2 + stirrup;
            width = kiris.b - 2 * context.Angle - diameter - 2 * stirrup;
            step = width / (demir.Qty - 1);
            for (i = 0; i < demir.Qty; i++)
            {
                points.Add(new Point3d(startX + i * step, y, 0));
            }
        }
        /// <summary>
        /// Places bars with the same even spacing as AddSpacedPoints. Its y uses the bottom-row
        /// formula from GeneratePoints, so the bars lie on the bottom row.
        /// </summary>
        void AddAlternatePoints(CDemir demir, double diameter, ref Point3dCollection points)
        {
            double stirrup, step, width, startX, y;
            int i;
            points.Clear();
            stirrup = kiris.EtrDia1 * context.Offset / 10;
            y = BeamPrompts.GetPointCoordinate(ref context.Location, 116, 0) - kiris.h + context.Angle + diameter / 2 + stirrup;
            startX = BeamPrompts.GetPointCoordinate(ref context.Location, 248, 139) + 10 * context.Offset + context.Angle + diameter / 2 + stirrup;
            width = kiris.b - 2 * context.Angle - diameter - 2 * stirrup;
            step = width / (demir.Qty - 1);
            for (i = 0; i < demir.Qty; i++)
            {
                points.Add(new Point3d(startX + i * step, y, 0));
            }
        }
        /// <summary>
        /// HasKirlEntry is the match predicate, and it runs against the key stored in LookupKey.
        /// </summary>
        CDemir FindDemir(string key)
        {
            int index;
            CDemir result;
            BlockHost host = new BlockHost();
            host.LookupKey = key;
            // FindIndex returns -1 when no member matches. A missing key therefore makes the next
            // line throw instead of returning null.
            index = context.Members.FindIndex(host.HasKirlEntry);
            result = context.Members[index];
            return result;
        }
    }
}
