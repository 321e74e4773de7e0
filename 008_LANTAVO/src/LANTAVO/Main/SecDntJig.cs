/*
 * Previews a row of section dots while a point is being picked in AutoCAD. The caller sets the
 * angle, spacing, count, bar diameter and base point through write-only properties, then runs the
 * jig. Sampler passes each cursor sample to UpdateDragPoint, which stores the snapped position in
 * dragPt. WorldDraw and the DragPt getter then read dragPt. The static helpers below each do one
 * member access on their argument only when check XOR key equals a fixed value.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using Braviro.Rebar;

namespace LANTAVO.Main
{
    public partial class SecDntJig : DrawJig
    {
        private Point3d dragPt;

        private Point3d basePt;

        private double dAng;

        private double dDia;

        private double cover;

        /// <summary>
        /// Ordinate1 is the dot spacing, Ordinate2 the dot count and Ordinate3 (SurDia) an extra
        /// term in the corner offset.
        /// </summary>
        private dpTextStyle.Triple dots;

        public double Ang
        {
            set { dAng = value; }
        }

        public double Gap
        {
            set { dots.Ordinate1 = value; }
        }

        public double Dia
        {
            // Scaled on assignment, e.g. 16 with UnitScale 1 stores 1.6, which is used both as
            // circle radius and offset term.
            set { dDia = value * ProjectGlobals.UnitScale / 10.0; }
        }

        public double Qty
        {
            set { dots.Ordinate2 = value; }
        }

        public double SurDia
        {
            set { dots.Ordinate3 = value; }
        }

        public Point3d BasePt
        {
            set { basePt = value; }
        }

        public Point3d DragPt
        {
            get { return dragPt; }
        }

        public SecDntJig()
        {
            // Read once here, so later project changes don't reach an existing jig.
            cover = dpDimStyle.GetProjectValue<CProject>(ProjectGlobals.CurrentProject, 583, 'ɪ');
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions jPPO = new JigPromptPointOptions(StringTables.DecodeString(1776713051, '«', 2, null));
            PromptPointResult result = prompts.AcquirePoint(jPPO);
            // Returning NoChange skips the redraw when the acquired point equals the last computed
            // dragPt.
            if (result.Value == dragPt)
            {
                return SamplerStatus.NoChange;
            }
            UpdateDragPoint(result.Value);
            return SamplerStatus.OK;
        }

        private void UpdateDragPoint(Point3d cursor)
        {
            // Perpendicular to the row direction; the two probe points 10*UnitScale on either side
            // of basePt decide which side the cursor is on.
            Vector3d normal = Vector3d.XAxis.RotateBy(dAng + 1.5707963267948966, Vector3d.ZAxis);
            normal = normal * (10.0 * ProjectGlobals.UnitScale);
            Point3d sidePt = basePt + normal;
            Point3d otherSidePt = basePt - normal;
            double sideAng;
            // Equal distances fall to the else branch, so the minus side wins ties.
            if (sidePt.DistanceTo(cursor) < otherSidePt.DistanceTo(cursor))
            {
                sideAng = dAng + 1.5707963267948966;
            }
            else
            {
                sideAng = dAng - 1.5707963267948966;
            }
            // The same length is used across and along the row, so dragPt is a diagonal corner.
            // With dAng 0, cover 2.5, SurDia 1 and dDia 1.6 the offset is 5.1, and a cursor above
            // the base gives basePt+(5.1,5.1).
            Vector3d sideVec = Vector3d.XAxis.RotateBy(sideAng, Vector3d.ZAxis) * (cover + dots.Ordinate3 + dDia);
            Vector3d alongVec = Vector3d.XAxis.RotateBy(dAng, Vector3d.ZAxis) * (cover + dots.Ordinate3 + dDia);
            dragPt = basePt + sideVec + alongVec;
        }

        protected override bool WorldDraw(Autodesk.AutoCAD.GraphicsInterface.WorldDraw Drw)
        {
            // A count below one draws nothing but still reports success.
            if (dots.Ordinate2 < 1.0)
            {
                return true;
            }
            Point2d center = new Point2d(dragPt.X, dragPt.Y);
            Vector2d step = Vector2d.XAxis.RotateBy(dAng) * dots.Ordinate1;
            // The comparison is against a double, so a count of 3.5 draws four circles. Z is
            // forced to 0.
            for (int i = 0; i < dots.Ordinate2; i++)
            {
                Point3d pt = new Point3d(center.X, center.Y, 0.0);
                Drw.Geometry.Circle(pt, dDia, Vector3d.ZAxis);
                center += step;
            }
            return true;
        }

        [System.Security.SecuritySafeCritical]
        static SecDntJig()
        {
            // Runs once before the type is first used.
            fProject.RegisterResolvers();
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetMaxSegLengthIndex<T0>(T0 donati, int key, char check) where T0 : Braviro.Rebar.Donati
        {
            // When the test fails, the key itself is returned instead of the index.
            if (((check ^ key) - 51) == 0)
            {
                return donati.MaxSegLengthIndex;
            }
            return key;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDropDownStyle<T0>(T0 comboBox, System.Windows.Forms.ComboBoxStyle style, char check, int key) where T0 : System.Windows.Forms.ComboBox
        {
            if (((check ^ key) - 87) == 0)
            {
                comboBox.DropDownStyle = style;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetNullValue<T0, T1>(T0 cellStyle, T1 value, int check, short key) where T0 : System.Windows.Forms.DataGridViewCellStyle
        {
            if (((check ^ key) - 100) == 0)
            {
                cellStyle.NullValue = (object)value;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTextField<T0, T1>(T0 balon, T1 text, int check, char key) where T0 : Braviro.Rebar.Balon where T1 : class
        {
            // Results 0 to 4 choose QtyText, PozType, AraTxtEx, Y1Txt or Y2Txt; any other result
            // does nothing. The cast throws if T1 is not string.
            switch ((check ^ key) - 35)
            {
                case 0:
                    balon.QtyText = (string)(object)text;
                    break;
                case 1:
                    balon.PozType = (string)(object)text;
                    break;
                case 2:
                    balon.AraTxtEx = (string)(object)text;
                    break;
                case 3:
                    balon.Y1Txt = (string)(object)text;
                    break;
                case 4:
                    balon.Y2Txt = (string)(object)text;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetInclBom<T0>(T0 balon, bool inclBom, short check, char key) where T0 : Braviro.Rebar.Balon
        {
            if (((check ^ key) - 99) == 0)
            {
                balon.InclBom = inclBom;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryPrepareBlock<T0>(T0 block, char key, int check) where T0 : Braviro.Acad.Block
        {
            // Returns false without calling prepareExt when the test fails.
            if (((check ^ key) - 89) == 0)
            {
                return block.prepareExt();
            }
            return false;
        }

        [System.Security.SecuritySafeCritical]
        internal static Autodesk.AutoCAD.DatabaseServices.DBObject GetObjectAt<T0>(T0 collection, int index, short check, short key) where T0 : Autodesk.AutoCAD.DatabaseServices.DBObjectCollection
        {
            // Returns null on a failed test; when the test passes, an out-of-range index is left
            // to the collection.
            if (((check ^ key) - 83) == 0)
            {
                return collection[index];
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static uint GetBalloonNumber<T0>(T0 balon, short check, short key) where T0 : Braviro.Rebar.Balon
        {
            // Result 0 gives PozNo, 1 gives LblType, any other result gives 0.
            switch ((check ^ key) - 86)
            {
                case 0:
                    return balon.PozNo;
                case 1:
                    return balon.LblType;
                default:
                    return 0;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int check, char key) where T0 : System.IO.Stream
        {
            // On a failed test nothing is read and 4 is returned as if four bytes had been read.
            if (((check ^ key) - 50) == 0)
            {
                return stream.Read(buffer, offset, count);
            }
            return 4;
        }
    }
}
