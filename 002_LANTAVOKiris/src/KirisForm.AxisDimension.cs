/*
 * Builds a horizontal rotated dimension under a beam span and adds it to the current drawing
 * space. CreateAxisDimension works out both end X values from stored axis positions and the
 * S1A/S2A values of b and h, with a shared Y below the base point, then passes the points to
 * addDim. addDim offsets a third point perpendicular to P1–P2 to place the dimension line, then
 * sets layer, style and text before adding the entity.
 */
using System;
using System.Windows.Forms;


using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcInt = Autodesk.AutoCAD.Internal;

using LANTAVO.Main;
using Braviro;

using cmd = LANTAVO.Kiris.cmdKiris;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        private void CreateAxisDimension(CAks b, CAks h, double s)
        {
            Point3d P1, P2;
            double X1, X2, Y;
            Y = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 848, 804) - baseOffset2 - 80.0 * axisSettings.Scale;
            // Three cases: with b null the start comes from the base point; with h null the end
            // lies s past b's axis, e.g. axis 1000, S2A 20, s 500 gives X1 1020 and X2 1500;
            // otherwise the span runs between both named axes.
            if (b == null)
            {
                X1 = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 488, 411);
                X2 = BeamPrompts.GetPointCoordinate(ref axisSettings.BasePoint, 367, 284) + s - h.S1A;
            }
            else if (h == null)
            {
                X1 = axisSettings.AxisPositions[b.Name] + b.S2A;
                X2 = X1 + s - b.S2A;
            }
            else
            {
                X1 = axisSettings.AxisPositions[b.Name] + b.S2A;
                X2 = axisSettings.AxisPositions[h.Name] - h.S1A;
            }

            P1 = new Point3d(X1, Y, 0);
            P2 = new Point3d(X2, Y, 0);
            addDim(cmd.DecodeString(null, 'V', 660539867, 1), ProjectGlobals.LAYS[LayName.Dim], null, P1, P2, 15.0 * axisSettings.Scale, false, false);
        }

        /// <summary>
        /// Add Dim
        /// </summary>
        public static bool addDim(string DimSt, string Lay, string DimText, Point3d P1, Point3d P2, double AykUz, bool Up = true, bool NoText = false)
        {
            Point3d P3;
            RotatedDimension D;
            double Alfa, Driy;

            Alfa = KirisHelper.GetAngleBetweenPoints(P1, P2, 'ǌ', 456);

            // Up gives +1, putting P3 at Alfa plus 90 degrees from P1; otherwise P3 goes to the
            // opposite side, as the call above asks.
            Driy = -1.0;

            if (Up)
                Driy = 1.0;

            P3 = App.Icons.FlagState.PolarPoint(P1, AykUz * Driy, Alfa + Math.PI * 0.5, 982, 1007);
            D = new RotatedDimension();
            fCopyMainAxis.SetEntityLayer<string, Entity>(D, Lay, 'ɺ', 'Ɍ');

            fEtriye.SetDimensionPoints<RotatedDimension>(D, P1, 417, 476);
            fEtriye.SetDimensionPoints<RotatedDimension>(D, P2, 111, 17);
            fEtriye.SetDimensionPoints<RotatedDimension>(D, P3, 925, 994);

            if (DimText != null) SetDimensionText<Dimension, string>(D, DimText, 118, 67);
            ABlock.SetDimensionStyle<Dimension>(D, fBar.GetDimStyleIdByName<string, Database>(cmd.GetDatabase(152, '\u0090'), DimSt, 655, 680), 'ɔ', 570);
            // Runs after DimText is applied, so NoText overrides any given text.
            if (NoText)
                D.DimensionText = LookupCachedString(26553004, typeof(Kiris), 3);

            Plane M = new Plane();
            // With P1 left of P2 the vector points along -X, giving pi, which still measures the
            // horizontal distance.
            D.Rotation = P2.GetVectorTo(P1).AngleOnPlane(M);

            Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(D, Braviro.Acad.Dbase.Database);
            return true;
        }
    }
}
