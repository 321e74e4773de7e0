/*
 * Computes bar positions on one horizontal line of a beam cross-section and writes them into a
 * Point3dCollection, with one method for the top row and one for the bottom row. Each method first
 * calls ClearPoints on the collection. It returns false if a quantity read from the bar object is
 * below a minimum. Otherwise it adds a fixed set of base points, then extra points chosen by a
 * second quantity read from the same object. Spacing comes from the width kiris.b, the shared
 * context fields Angle, Offset and Location, the bar size h and a term e derived from
 * kiris.EtrDia1, and every point has z = 0.
 */
using LANTAVO.Main;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Kiris
{
    public partial class Section
    {
        private bool CollectTopPoints(LANTAVO.Main.CDemir b, double h, ref Autodesk.AutoCAD.Geometry.Point3dCollection s)
        {
            KirisHelper.ClearPoints<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 'Ǜ', 'Ɛ');
            // With fewer than six, it returns false without adding points, so the caller must
            // check the result before using s.
            if (BeamPrompts.GetQuantity<LANTAVO.Main.CDemir>(b, 606, 569) < 6)
            {
                return false;
            }
            // Example: EtrDia1 = 10 and Offset = 1 give e = 1.
            double e = kiris.EtrDia1 * context.Offset / 10.0;
            // i is the distance between the outermost bar centres, since u4 = u1 + i. Example:
            // kiris.b = 300, Angle = 25, h = 14 and e = 1 give i = 234.
            double i = kiris.b - 2.0 * context.Angle - h - 2.0 * e;
            double a = kiris.b - 2.0 * context.Angle - e;
            // The step is a fifth of a, which is i + h + e rather than i. In the example a = 249
            // and iM = 49.8.
            double iM = a / 5.0;
            // Only case 12 uses iaa. In the example it is 49.8 - 14 - 1 = 34.8.
            double iaa = iM - h - e;
            // Every top point shares this y. It starts from a coordinate read from
            // context.Location and moves inward by Angle, e and h/2, while u1 also adds 10 *
            // Offset.
            double ud2 = BeamPrompts.GetPointCoordinate(ref context.Location, 282, 366) - context.Angle - e - h / 2.0;
            double u1 = BeamPrompts.GetPointCoordinate(ref context.Location, 305, 322) + 10.0 * context.Offset + context.Angle + e + h / 2.0;
            double u4 = u1 + i;
            // The six base points are added in the order u1, u1+iM, u1+2iM, u4, u4-iM, u4-2iM,
            // which is not sorted by x. In the example their offsets from u1 are 0, 49.8, 99.6,
            // 234, 184.2 and 134.4.
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1, ud2, 0), 983, 'ϧ');
            double u3 = u1 + iM;
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u3, ud2, 0), 617, 'ə');
            u3 += iM;
            double u5;
            // u5 keeps u1 + 2iM, which case 12 uses as its anchor.
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u5 = u3, ud2, 0), 706, '˲');
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u4, ud2, 0), 883, '̓');
            u3 = u4 - iM;
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u3, ud2, 0), 738, '˒');
            u3 -= iM;
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u3, ud2, 0), 12, '<');
            double yarim;
            int nerMiktar = BeamPrompts.GetQuantity<LANTAVO.Main.CDemir>(b, 11, 108);
            // Counts outside 7 to 12 add nothing and leave the six base bars. Case 9 adds the
            // two points of case 8 plus the middle bar.
            switch (nerMiktar)
            {
                case 7:
                    // This is the midpoint between the outer bars, u1 + 117 in the example.
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + i / 2.0, ud2, 0), 689, 'ʁ');
                    break;
                case 8:
                    // Each point sits halfway between an outer bar and its neighbour, at u1 + 24.9
                    // and u4 - 24.9 in the example.
                    yarim = iM / 2.0;
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim, ud2, 0), 261, 'ĵ');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim, ud2, 0), 659, 'ʣ');
                    break;
                case 9:
                    yarim = iM / 2.0;
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim, ud2, 0), 307, 'ă');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim, ud2, 0), 357, 'ŕ');
                    s.Add(new Autodesk.AutoCAD.Geometry.Point3d(u1 + i / 2.0, ud2, 0));
                    break;
                case 10:
                    yarim = iM / 2.0;
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim, ud2, 0), 764, 'ˌ');
                    // This also fills the gaps between the second and third bars from each side,
                    // at offsets 74.7 and 159.3 in the example.
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim + iM, ud2, 0), 566, 'Ȇ');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim, ud2, 0), 453, 'ǵ');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim - iM, ud2, 0), 519, 'ȷ');
                    break;
                case 11:
                    yarim = iM / 2.0;
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim, ud2, 0), 621, 'ɝ');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim + iM, ud2, 0), 573, 'ȍ');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim, ud2, 0), 974, 'Ͼ');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim - iM, ud2, 0), 58, '\n');
                    ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(u1 + i / 2.0, ud2, 0), 27, '+');
                    break;
                case 12:
                    yarim = iM / 2.0;
                    s.Add(new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim, ud2, 0));
                    s.Add(new Autodesk.AutoCAD.Geometry.Point3d(u1 + yarim + iM, ud2, 0));
                    s.Add(new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim, ud2, 0));
                    s.Add(new Autodesk.AutoCAD.Geometry.Point3d(u4 - yarim - iM, ud2, 0));
                    // The last two points split the first iaa of the space after u5 into thirds.
                    // In the example, 34.8 / 3 = 11.6 gives offsets 111.2 and 122.8 from u1.
                    yarim = iaa / 3.0;
                    s.Add(new Autodesk.AutoCAD.Geometry.Point3d(u5 + yarim, ud2, 0));
                    s.Add(new Autodesk.AutoCAD.Geometry.Point3d(u5 + 2.0 * yarim, ud2, 0));
                    break;
            }
            // It returns true even when the second quantity matches no case.
            return true;
        }

        private bool CollectBottomPoints(LANTAVO.Main.CDemir b, double h, ref Autodesk.AutoCAD.Geometry.Point3dCollection s)
        {
            KirisHelper.ClearPoints<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, '\u0008', 'C');
            // With fewer than four, it returns false without adding points.
            if (BeamPrompts.GetQuantity<LANTAVO.Main.CDemir>(b, 334, 297) < 4)
            {
                return false;
            }
            double e = kiris.EtrDia1 * context.Offset / 10.0;
            double u3;
            // When DblEtrType is 1, the value is half the start member's SizeB.Max. Otherwise it
            // is the whole SizeB.Max of the end member.
            if (ProjectGlobals.CurrentProject.DblEtrType == 1)
                u3 = context.StartMember.SizeB.Max / 2.0;
            else
                u3 = context.EndMember.SizeB.Max;

            double i = kiris.b - 2.0 * context.Angle - h - 2.0 * e;
            // M is the gap between the two inner base bars, which are centred in the span.
            // Example: i = 234, u3 = 100, h = 14 and e = 1 give M = 85.
            double M = u3 - h - e;
            // Every bottom point shares this y, built from Location the same way as the top row.
            double A = BeamPrompts.GetPointCoordinate(ref context.Location, 462, 442) - context.Angle - e - h / 2.0;
            double g0 = BeamPrompts.GetPointCoordinate(ref context.Location, 825, 842) + 10.0 * context.Offset + context.Angle + e + h / 2.0;
            // The base points are added in ascending x: g0, g0+74.5, g0+159.5 and g0+234 in the
            // example.
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(g0, A, 0), 674, 'ʒ');
            double g = g0 + (i - M) / 2.0;
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(g, A, 0), 215, 'ç');
            g += M;
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(g, A, 0), 323, 'ų');
            ControlHelpers.AddPoint3d<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, new Autodesk.AutoCAD.Geometry.Point3d(g0 + i, A, 0), 288, 'Đ');
            // LMerkez is a quarter of what is left outside M, so an added edge bar sits LMerkez/2
            // from the outer bar. In the example that is 37.25 / 2 = 18.625.
            double LMerkez = (i - M) / 4.0;
            int nervsayisi = BeamPrompts.GetQuantity<LANTAVO.Main.CDemir>(b, 445, 474);
            switch (nervsayisi)
            {
                case 5:
                    // The single extra point is the span midpoint, g0 + 117 in the example.
                    InsertPoint<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 2, new Autodesk.AutoCAD.Geometry.Point3d(g0 + i / 2.0, A, 0), 846, 795);
                    break;
                case 6:
                    InsertPoint<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 1, new Autodesk.AutoCAD.Geometry.Point3d(g0 + LMerkez / 2.0, A, 0), 195, 150);
                    InsertPoint<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 4, new Autodesk.AutoCAD.Geometry.Point3d(g0 + i - LMerkez / 2.0, A, 0), 97, 52);
                    break;
                case 7:
                    InsertPoint<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 1, new Autodesk.AutoCAD.Geometry.Point3d(g0 + LMerkez / 2.0, A, 0), 854, 771);
                    InsertPoint<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 4, new Autodesk.AutoCAD.Geometry.Point3d(g0 + i - LMerkez / 2.0, A, 0), 927, 970);
                    InsertPoint<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 3, new Autodesk.AutoCAD.Geometry.Point3d(g0 + i / 2.0, A, 0), 110, 59);
                    break;
                case 8:
                    // Case 8 replaces LMerkez with M / 3, which is 28.33 in the example. That
                    // value sets both the edge bar offset of 14.17 and the inner thirds.
                    LMerkez = M / 3.0;
                    InsertPoint<Autodesk.AutoCAD.Geometry.Point3dCollection>(s, 1, new Autodesk.AutoCAD.Geometry.Point3d(g0 + LMerkez / 2.0, A, 0), 905, 988);
                    // Point3dCollection.Insert shifts later points up, so each index here counts
                    // the points added by the earlier steps of this case.
                    s.Insert(4, new Autodesk.AutoCAD.Geometry.Point3d(g0 + i - LMerkez / 2.0, A, 0));
                    // The two inner points split the M gap into thirds, at g0 + 102.83 and g0 +
                    // 131.17 in the example.
                    g = g0 + (i - M) / 2.0 + LMerkez;
                    s.Insert(3, new Autodesk.AutoCAD.Geometry.Point3d(g, A, 0));
                    g += LMerkez;
                    s.Insert(4, new Autodesk.AutoCAD.Geometry.Point3d(g, A, 0));
                    break;
            }
            // It returns true even when the second quantity is outside 5 to 8 and no extra points
            // are added.
            return true;
        }
    }
}
