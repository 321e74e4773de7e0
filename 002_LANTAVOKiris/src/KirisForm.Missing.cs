using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    /// <summary>
    /// The members the form's code calls that exist nowhere in the tree, and the handlers that
    /// connect the jobs no designer handler reaches (main axis choice, axis row choice, Excel
    /// import, axes from and to another drawing, a beam defined by picking).
    /// </summary>
    public partial class KirisForm : Form
    {
        internal bool IsDummyAxisName(ref string s, int key1, int key2)
        {
            return IsDummyAxisName(ref s);
        }

        /// <summary>The axes of the current main axis in the axis grid, by Index.</summary>
        private void RefreshAksTable()
        {
            DataGridView grid = axisSettings.AxisGrid;
            grid.Rows.Clear();
            foreach (CAks aks in aksList.Where(MatchesMainAxis).OrderBy(a => a.Index))
            {
                int row = grid.Rows.Add(aks.Index, aks.Desc, aks.Name, aks.S1A, aks.S2A, aks.S1U, aks.S2U);
                grid.Rows[row].Tag = aks.Name;
            }
            axisSettings.AksRowCount = grid.Rows.Count;
        }

        private void UpdateGrid()
        {
            RefreshAksTable();
            RefreshGrid();
        }

        /// <summary>The bar counts and diameters of the selected beams in the bar grid (row Tag: index in beams).</summary>
        private void Update_KirisLayer()
        {
            DataGridView grid = axisSettings.BarGrid;
            grid.Rows.Clear();
            if (selectedKirises == null)
                return;
            foreach (CKiris k in selectedKirises)
            {
                int row = grid.Rows.Add(k.Name, k.monQty, k.monDia, k.uiLQty, k.uiLDia, k.uiRQty, k.uiRDia, k.ackQty, k.ackDia,
                    k.aiLQty, k.aiLDia, k.aiRQty, k.aiRDia, k.govNOR, k.govQty, k.govDia);
                grid.Rows[row].Tag = beams.IndexOf(k);
            }
        }

        /// <summary>
        /// The top (montage) bar of the run, from the first beam's left support to the last beam's
        /// right support, finished (quantities, polyline, lines, links) as ApplyRebarPattern does.
        /// </summary>
        private bool DrawConnection(CKiris first, CKiris last, bool leftEnd, bool rightEnd, ref int count)
        {
            CDemir demir = new CDemir();
            Point2dCollection points = new Point2dCollection();
            double top = axisSettings.BasePoint.Y - (axisSettings.UstAdvSabit + baseOffset2);
            BuildDimensionPoints(leftEnd ? first : null, last, ref demir, top, ref points);
            ApplyRebarPattern(points, first, ref demir);
            count++;
            return true;
        }

        /// <summary>The top bar of a uniform run: its left end (BuildSectionOutline), its right end (AddBarOutline).</summary>
        private void GenerateOutline()
        {
            CKiris first = selectedKirises.First();
            CDemir demir = new CDemir();
            Point2dCollection points = new Point2dCollection();
            double length = 0;
            TryAssignSystem(first, DemirTipi.Montaj, ref demir, Dir.None);
            BuildSectionOutline(first, demir, ref length, ref points);
            AddBarOutline(selectedKirises.Last(), demir, ref points);
            ApplyRebarPattern(points, first, ref demir);
        }

        /// <summary>
        /// A uniform run's span bars and the bars at each axis, as TryBuildAxes draws them; its top
        /// and web bars come from RunDrawingSequence.
        /// </summary>
        private bool TryBuildAxisGroups()
        {
            int sectionCount = 0;
            if (axes != null) axes.Clear();
            axes = null;
            if (!Utils.getGrupAkses(aksList, selectedKirises.First(), selectedKirises.Last(), ref axes))
                return false;
            DrawSection(selectedKirises.First(), selectedKirises.Last(), true, true, ref sectionCount);
            foreach (CAks axis in axes)
            {
                CKiris right = selectedKirises.FirstOrDefault(k => k.AksL == axis.Name);
                CKiris left = selectedKirises.FirstOrDefault(k => k.AksR == axis.Name);
                bool isFirst = ReferenceEquals(axis, axes.First()), isLast = ReferenceEquals(axis, axes.Last());
                if (axisSettings.active)
                    TryBuildDimensions(axis, left, right, isFirst, isLast, ref sectionCount);
                if (flipSide)
                    CalculateRebarLayout(axis, left, right, isFirst, isLast);
            }
            return true;
        }

        /// <summary>Marks a section cut with its letter and keeps the section's data on the mark.</summary>
        private void DrawSection(Point3d position, ref CKesit kesit)
        {
            DBText mark = new DBText();
            mark.Position = position;
            mark.Height = ProjectGlobals.CurrentProject.KirNameTxtHt;
            mark.TextString = kesit.Name;
            mark.Layer = ProjectGlobals.LAYS[LayName.Kesik];
            kesit.Id = SymTbl.AddToCurrentSpaceAndClose(mark, Dbase.Database);
            fCopyMainAxis.SaveXData(kesit, kesit.Id, cmdKiris.DecodeString(null, 'Â', 660539810, 4), 969, 'ΐ');
        }

        private void OnMainAxisSelected(object sender, EventArgs e)
        {
            if (axisComboBox2.SelectedItem == null)
                return;
            axisSettings.MainAxis = axisComboBox2.SelectedItem.ToString();
            UpdateControls();
            DrawPreviewImage();
        }

        /// <summary>The clicked axis row becomes the axis that delete and up/down act on.</summary>
        private void OnAksRowSelected(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= axisSettings.AxisGrid.Rows.Count)
                return;
            axisSettings.AksName = (string)axisSettings.AxisGrid.Rows[e.RowIndex].Tag;
            axisSettings.AksIndex = Convert.ToInt32(axisSettings.AxisGrid[0, e.RowIndex].Value);
            axisSettings.jumpFrom = e.RowIndex;
            UpdateMenuState2();
            DrawPreviewImage();
        }

        private void OnExcelClick(object sender, EventArgs e)
        {
            if (LoadAksFromFile())
                UpdateControls();
        }

        private void OnFromDwgClick(object sender, EventArgs e)
        {
            if (!LoadAxesFromDatabase())
                return;
            RefreshPathList();
            UpdateControls();
        }

        private void OnToDwgClick(object sender, EventArgs e)
        {
            ExportAksToDatabase();
        }

        /// <summary>A beam of the current main axis and group with the form's level, section and count (refused as ValidateAndSave says), defined by picking its name and axes.</summary>
        private void OnPickBeamClick(object sender, EventArgs e)
        {
            if (!ValidateAndSave())
                return;
            SelectedKiris = (CKiris)EditedItem.Clone();
            Hide();
            ProcessKirisCommand();
            Show();
            RefreshGrid();
        }
    }
}
