using System;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Braviro.Rebar;
using BalloonLayout;
using LANTAVO.Main;

namespace LANTAVO.Tekniker
{
    public partial class PositionForm
    {
        private void OnFormLoad(object sender, EventArgs e)
        {
            InitializeImages();
            FillComboFromDictionary();
            PozNoBox.Text = Model.PozNo.ToString();
            UpdateMeasureEnabled();
            RefreshTotals();
        }

        /// <summary>
        /// Reads a picked line (its length), bar (its label texts) or polyline (its segment
        /// lengths) into the boxes, then recalculates the bar from the boxes, as fBalon's pick does.
        /// </summary>
        private void OnPickClicked(object sender, EventArgs e)
        {
            ObjectId id = ObjectId.Null;
            if (!IsValidSelection(ref id) || !ReadPicked(id)) return;
            OnApplyClicked(sender, e);
        }

        private bool ReadPicked(ObjectId id)
        {
            string name = id.ObjectClass.Name;
            if (name == RXObject.GetClass(typeof(Line)).Name) return ShowLineLength(id);
            if (name == RXObject.GetClass(typeof(Donati)).Name) return LoadEntityProperties(id);
            if (name == RXObject.GetClass(typeof(Polyline)).Name) return LoadCoordinates(id);
            return true;
        }

        private void OnApplyClicked(object sender, EventArgs e)
        {
            if (!ReadFormInputs()) return;
            ValidateDemir(ref Model, 'i', 0);
            RefreshTotals();
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>The combo lists DDIAS's keys in order, so the index picks the diameter.</summary>
        private void OnDiaSelected(object sender, EventArgs e)
        {
            int i = PathEditor.GetSelectedIndex(ControlGroup.StyleComboBox, 0, 0);
            if (i < 0) return;
            Model.Dia = ProjectGlobals.DDIAS.ElementAt(i).Key;
            RefreshTotals();
        }

        private void OnPreviewChanged(object sender, EventArgs e)
        {
            setImg();
        }

        /// <summary>
        /// Draws the label preview: the frame is mirrored to the side ShowTotalCheck and
        /// AlignCheck choose, which is where DrawLabelPreview places the texts.
        /// </summary>
        private void setImg()
        {
            Bitmap bitmap = new Bitmap(220, 120);
            RotateFlipType rot = ShowTotalCheck.Checked
                ? (AlignCheck.Checked ? RotateFlipType.RotateNoneFlipXY : RotateFlipType.RotateNoneFlipX)
                : (AlignCheck.Checked ? RotateFlipType.RotateNoneFlipY : RotateFlipType.RotateNoneFlipNone);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (SolidBrush brush = new SolidBrush(Color.Black))
                DrawLabelPreview(graphics, bitmap, font, brush, rot);
            ControlGroup.ScalePreview.Image = bitmap;
        }

        /// <summary>The bend of the frame: a dot on its corner.</summary>
        private void drawCorner(Graphics graphics, Point corner)
        {
            graphics.FillEllipse(Brushes.Firebrick, corner.X - 3, corner.Y - 3, 6, 6);
        }

        /// <summary>A short leader rising from the section text's anchor.</summary>
        private void drawLeader(Graphics graphics, Point anchor)
        {
            using (Pen pen = new Pen(Brushes.Firebrick, 1f))
                graphics.DrawLine(pen, anchor, new Point(anchor.X, anchor.Y - 8));
        }

        [SecuritySafeCritical]
        internal static double GetUnitScale(int key1, int key2)
        {
            return ProjectGlobals.UnitScale;
        }

        [SecuritySafeCritical]
        internal static Vector2d GetVector(Point2d end, Point2d start, char key1, int key2)
        {
            return end - start;
        }

        [SecuritySafeCritical]
        internal static void AbortTransaction(Transaction transaction, char key1, char key2)
        {
            transaction.Abort();
        }

        [SecuritySafeCritical]
        internal static void CommitTransaction<T0>(T0 transaction, char key1, char key2) where T0 : Transaction
        {
            transaction.Commit();
        }

        [SecuritySafeCritical]
        internal static Database GetDatabase(ref ObjectId id, int key1, int key2)
        {
            return id.Database;
        }

        /// <summary>The bar count is the quantity's maximum, as fBalon stores it.</summary>
        [SecuritySafeCritical]
        internal static void SetRepeatMax(CDemir demir, int max, char key1, int key2)
        {
            demir.Qty = max;
        }
    }
}
