/*
 * Draws short horizontal marks on a column's elevation for the levels on its left and right sides,
 * choosing the layout from model.ProjectIndex.Ust. Each point takes y or y2 as its X coordinate
 * and x2 as its Y coordinate, so x measures along the column height. Each side's pair of marks is
 * joined by a dashed line on the layer read from ProjectGlobals.LAYS, using the database returned
 * by the resolver. Every other line is passed t.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using System.Windows.Forms;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        /// <summary>
        /// x is the base along the height. y is used for the left side, which extends toward
        /// smaller values, and y2 for the right side, which extends toward larger ones.
        /// </summary>
        private void DrawKolonBars(double x, double y, double y2, string t)
        {
            double x2, yy, half;
            Point3d p1, p2, d1, d2;

            string l = ProjectGlobals.LAYS[LayName.Kesik];
            Database db = cmdKolon.ResourceResolver.GetDatabase(115, 'm') as Database;

            // A single line spans both sides plus Gap beyond each, at x + H; with y 0, y2 40 and
            // Gap 10 it runs from -10 to 50.
            if (model.ProjectIndex.Ust == KolonOturma.Sonkat)
            {
                x2 = x + model.ProjectIndex.H;
                yy = y - model.Gap;
                p2 = new Point3d(yy, x2, 0);
                yy = y2 + model.Gap;
                p1 = new Point3d(yy, x2, 0);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, 'œ', 278);
                return;
            }

            if (model.ProjectIndex.Ust == KolonOturma.Arakat)
            {
                if (AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 970, 'Ό'))
                {
                    // The elevation difference is scaled by 100 and by Rotation; with KirL.Elev
                    // 3.2, Elev 3.0 and Rotation 1, x2 is x + 20.
                    x2 = x + (model.ProjectIndex.KirL.Elev - model.ProjectIndex.Elev) * 100 * model.Rotation;
                    p2 = new Point3d(y, x2, 0);
                    yy = y - model.Gap;
                    p1 = new Point3d(yy, x2, 0);
                    d1 = p1;
                    AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, '˵', 688);
                    yy = y - model.Gap;
                    // The second mark sits KirL.H lower. d1 and d2 keep the outer ends of both
                    // marks, so the dashed line runs vertically at y - Gap.
                    x2 -= model.ProjectIndex.KirL.H;
                    p2 = new Point3d(yy, x2, 0);
                    d2 = p2;
                    p1 = new Point3d(y, x2, 0);
                    AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, 'Ĉ', 333);
                    Utils.addLineDashense(d1, d2, l, db);
                }
                // The right side mirrors the left, reaching outward from y2 by Gap and using KirR
                // instead of KirL.
                if (AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 85, '\u0012'))
                {
                    x2 = x + (model.ProjectIndex.KirR.Elev - model.ProjectIndex.Elev) * 100 * model.Rotation;
                    p2 = new Point3d(y2, x2, 0);
                    yy = y2 + model.Gap;
                    p1 = new Point3d(yy, x2, 0);
                    d2 = p1;
                    AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, 'Ů', 299);
                    yy = y2 + model.Gap;
                    x2 -= model.ProjectIndex.KirR.H;
                    p2 = new Point3d(yy, x2, 0);
                    d1 = p2;
                    p1 = new Point3d(y2, x2, 0);
                    AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, 'ŝ', 280);
                    Utils.addLineDashense(d1, d2, l, db);
                }
                return;
            }

            // Any Ust value other than the three handled draws nothing.
            if (model.ProjectIndex.Ust != KolonOturma.Boyut)
                return;

            // With A 60 and NextA 40, half is 10, so the upper left mark runs from y - Gap to y +
            // 10 + NextXDif.
            half = (model.ProjectIndex.A - model.ProjectIndex.NextA) / 2;
            if (AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 860, '̚'))
            {
                yy = y - model.Gap;
                x2 = x + (model.ProjectIndex.KirL.Elev - model.ProjectIndex.Elev) * 100 * model.Rotation;
                p2 = new Point3d(yy, x2, 0);
                d2 = p2;
                yy = y + half + model.ProjectIndex.NextXDif;
                p1 = new Point3d(yy, x2, 0);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, 'Ă', 327);
                yy = y - model.Gap;
                x2 -= model.ProjectIndex.KirL.H;
                p2 = new Point3d(yy, x2, 0);
                d1 = p2;
                p1 = new Point3d(y, x2, 0);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, 'Ƭ', 489);
                Utils.addLineDashense(d1, d2, l, db);
            }
            if (AssemblyResolver.AssemblyResolver2.GetKirFlag(model.ProjectIndex, 569, 'ɾ'))
            {
                yy = y2 + model.Gap;
                x2 = x + (model.ProjectIndex.KirR.Elev - model.ProjectIndex.Elev) * 100 * model.Rotation;
                p2 = new Point3d(yy, x2, 0);
                d2 = p2;
                // The right side subtracts half but adds NextXDif, so both inner ends move the
                // same way.
                yy = y2 - half + model.ProjectIndex.NextXDif;
                p1 = new Point3d(yy, x2, 0);
                AssemblyResolver.AssemblyResolver2.AddLineBetween(p2, p1, t, 'ś', 286);
                yy = y2 + model.Gap;
                x2 -= model.ProjectIndex.KirR.H;
                p2 = new Point3d(yy, x2, 0);
                d1 = p2;
                p1 = new Point3d(y2, x2, 0);
                Utils.addLine(p2, p1, t);
                Utils.addLineDashense(d1, d2, l, db);
            }
        }
    }
}
