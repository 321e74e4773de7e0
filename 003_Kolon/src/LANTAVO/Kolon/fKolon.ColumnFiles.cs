/*
 * Reads and writes column design files and builds the menu of saved designs. A full load reads
 * four serialized objects from one stream, in a fixed order, into model.ProjectIndex, Lines,
 * model.Items and Columns. The menu scan reads only the leading CKolon of each file in the folder
 * named by Caption. RebuildMenu chains CollectFileNames, LoadKolons and BuildMenu, and the
 * resulting items carry their CKolon as Tag for OnRecentFileClicked to load. Both readers go
 * through ColumnFileBinder, and the remaining helpers fill the beam grid and edit beam dimensions
 * and elevations in the shared model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using LANTAVO.Main;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Data;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using System.IO.Compression;
using Properties;

namespace LANTAVO.Kolon
{
    public partial class fKolon : Form
    {
        private bool TryOpenFile()
        {
            object fileName;
            // A null dialog result returns false without writing anything; otherwise the chosen
            // path goes to SaveBinary and true is returned once it comes back.
            if ((object)(fileName = ShowFileDialog(false)) == null) return false;
            SaveBinary((String)fileName);
            return true;
        }

        private bool LoadProject(String fileName)
        {
            Stream stream = null;
            // Lines and Items are emptied before reading, so a failed load leaves them empty or
            // partly replaced rather than restored.
            this.Lines.Clear();
            model.Items.Clear();
            try
            {
                stream = (Stream)cmdKolon.OpenFileStream<string>(fileName, 'Ư', 469);
                var formatter = new BinaryFormatter { Binder = new ColumnFileBinder() };
                // The four Deserialize calls must stay in this order, matching the order the
                // objects were written; the units stored in the file are replaced with the current
                // project's units.
                model.ProjectIndex = (CKolon)formatter.Deserialize(stream);
                model.ProjectIndex.Units = AssemblyResolver.GetDistanceUnits<CProject>(ProjectGlobals.CurrentProject, 973, 921);
                this.Lines = (List<CLine>)formatter.Deserialize(stream);
                model.Items = (List<CDonati>)formatter.Deserialize(stream);
                Columns = (List<CColEtr>)formatter.Deserialize(stream);
                stream.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a type refused by ColumnFileBinder, closes the stream,
                // shows the message and reports false.
                if (stream != null)
                {
                    stream.Close();
                }
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        private bool LoadAll()
        {
            object fileName;
            // The dialog result must be a string; null or any other type ends the load with false.
            if ((object)(fileName = ShowFileDialog(true)) as String == null) return false;
            if (!LoadProject((fileName) as String)) return false;
            return true;
        }

        private void CollectFileNames(List<String> names)
        {
            try
            {
                // Only files in the Caption folder that match the decoded pattern are listed, each
                // name trimmed of its extension's characters so LoadKolons can rebuild the path; a
                // failure shows a message and keeps the names already added.
                var files = new DirectoryInfo(Caption).GetFiles(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219061174));
                foreach (var file in files)
                {
                    names.Add(AssemblyResolver.AssemblyResolver2.TrimEndChars<string>(file.Name, AssemblyResolver.ConvertToChars<string>(file.Extension, 389, 497), '\u030C', '\u0356'));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void LoadKolons(List<String> names, List<CKolon> kolons)
        {
            Stream stream = null;
            try
            {
                foreach (var name in names)
                {
                    // Only the first object, the CKolon, is read from each file, and the rest of
                    // the file is skipped; FileName keeps the full path so a menu click can reload
                    // the whole design.
                    var fileName = (string)AssemblyResolver.FormatText(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 1, 219061129), Caption, name, 'ʏ', 766);
                    stream = (Stream)cmdKolon.OpenFileStream<string>(fileName, 'ʲ', 712);
                    var kolon = (CKolon)new BinaryFormatter { Binder = new ColumnFileBinder() }.Deserialize(stream);
                    stream.Close();
                    kolon.FileName = fileName;
                    kolons.Add(kolon);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the whole loop, so later files are not read, while designs
                // loaded before it stay in kolons and still reach the menu.
                if (stream != null)
                {
                    stream.Close();
                }
                MessageBox.Show(ex.Message);
            }
        }

        private void BuildMenu(List<CKolon> kolons)
        {
            var groups = new List<string>();
            foreach (var kolon in kolons)
            {
                // Each design adds two group labels, one built from A and one from B; duplicates
                // are dropped, so a size shared by several designs yields one submenu.
                var group = (string)AssemblyResolver.AssemblyResolver2.FormatMessage(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 1, 219061146), kolon.A, 'ʮ', 679);
                if (!groups.Contains(group))
                {
                    groups.Add(group);
                }
                group = (string)AssemblyResolver.AssemblyResolver2.FormatMessage(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 7, 219061148), kolon.B, '\u0300', 777);
                if (!groups.Contains(group))
                {
                    groups.Add(group);
                }
            }

            // Sorting compares the labels as text, not as numbers.
            groups.Sort();
            foreach (var group in groups)
            {
                var matcher = new ElevationMatcher();
                var groupItem = new ToolStripMenuItem(group);
                cmdKolon.SetItemTag(groupItem, (string)AssemblyResolver.AssemblyResolver2.FormatMessage(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 3, 219061137), group, 'ʀ', 649), 351, 'ŕ');
                groupItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(OnRecentFileClicked);
                ExportMenuItem.DropDownItems.Add(groupItem);
                // The group label without its last character is parsed into the matcher's
                // Elevation, which then selects the designs listed under that submenu.
                matcher.Elevation = AssemblyResolver.ParseNumber<string>(AssemblyResolver.AssemblyResolver2.SubstringOf<string>(group, 0, Resources2.ParseLength<string>(group, 'ã', 181) - 1, 'Í', 202), 108, 4);
                foreach (var kolon in kolons.Where(matcher.MatchesElevation).ToList())
                {
                    var text = (string)AssemblyResolver.FormatText(AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 5, 219061153), kolon.A, kolon.B, 'ȅ', 628);
                    var item = new ToolStripMenuItem(text);
                    // OnRecentFileClicked reads this CKolon back from Tag; its Desc becomes the
                    // tooltip.
                    item.Tag = kolon;
                    item.Name = text;
                    item.ToolTipText = kolon.Desc;
                    groupItem.DropDownItems.Add(item);
                }
            }
        }

        private void ClearMenuItems()
        {
            foreach (ToolStripMenuItem item in ExportMenuItem.DropDownItems)
            {
                var tag = (string)item.Tag;
                // The click handler is detached only from items whose string Tag matches the
                // decoded text, before those items are removed below.
                if (tag != null && AssemblyResolver.TextMatches(tag, AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 0, 219061226), 323, 'ţ'))
                {
                    item.DropDownItemClicked -= new ToolStripItemClickedEventHandler(OnRecentFileClicked);
                }
            }

            // Counting down to index 1 removes every item except the first, which is kept.
            for (int i = ExportMenuItem.DropDownItems.Count - 1; i > 0; i--)
            {
                ExportMenuItem.DropDownItems.RemoveAt(i);
            }
        }

        private bool RebuildMenu()
        {
            List<string> names = new List<string>();
            CollectFileNames(names);
            // With no design files, the existing menu is left as it is and false is returned.
            if (names.Count <= 0) return false;
            List<CKolon> kolons = new List<CKolon>();
            LoadKolons(names, kolons);
            // Clearing is needed only when items exist beyond the kept first entry.
            if (ExportMenuItem.DropDownItems.Count > 1)
            {
                ClearMenuItems();
            }
            BuildMenu(kolons);
            return true;
        }

        private void FillGrid()
        {
            this.dataGrid.Rows.Add(4);
            // Rows 0 and 2 share one column-name argument, and rows 1 and 3 the other.
            this.dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219061227), 0].Value = Resources2.SaveBitmap();
            this.dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 1, 219061230), 1].Value = Resources2.CloseBitmap();
            this.dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 4, 219061227), 2].Value = Resources2.HelpBitmap();
            this.dataGrid[AssemblyResolver.AssemblyResolver2.DecodeString(null, null, 1, 219061230), 3].Value = Resources2.OpenBitmap();
        }

        private void SetDimension(int x, string y, ref SKirDim dim)
        {
            double δ = 0;
            // The text is parsed before the switch, so an index outside 1 to 4 still parses but
            // changes nothing. Because dim is passed by ref, the assignment lands directly in the
            // caller's beam field.
            δ = AssemblyResolver.ParseNumber<string>(y, 118, 31);
            switch (x)
            {
                case 1:
                    {
                        dim.H = δ;
                        break;
                    }
                case 2:
                    {
                        dim.B = δ;
                        break;
                    }
                case 3:
                    {
                        dim.S = δ;
                        break;
                    }
                case 4:
                    {
                        dim.Elev = δ;
                        break;
                    }
            }
        }

        private void ShiftElevations(double x, double y)
        {
            double delta = default(double);
            // delta is y minus x; with x 3.00 and y 3.20, each existing beam rises by 0.20, and a
            // beam whose has flag is false keeps its elevation.
            delta = y - x;
            if (model.ProjectIndex.hasKirB)
            {
                model.ProjectIndex.KirB.Elev += delta;
            }

            if (model.ProjectIndex.hasKirT)
            {
                model.ProjectIndex.KirT.Elev += delta;
            }

            if (model.ProjectIndex.hasKirL)
            {
                model.ProjectIndex.KirL.Elev += delta;
            }

            if (model.ProjectIndex.hasKirR)
            {
                model.ProjectIndex.KirR.Elev += delta;
            }

            ShowKirElevations();
        }

        /// <summary>
        /// Binds only the types a column file holds (SaveBinary): the column model's own, the units
        /// and colour they carry, and lists of them. Any other type stops the load.
        /// </summary>
        private sealed class ColumnFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // An unresolvable or disallowed type throws SerializationException carrying the
                // type name, which LoadProject and LoadKolons catch and show.
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && IsColumnType(type)) return type;
                throw new SerializationException(typeName);
            }

            private static bool IsColumnType(Type type)
            {
                // A List<T> is accepted only through its element type, checked recursively, so
                // nested lists of allowed types pass while other base-library collections are
                // refused.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return IsColumnType(type.GetGenericArguments()[0]);
                return type.Assembly == typeof(CKolon).Assembly || type == typeof(Braviro.Acad.EDistanceUnits) || type == typeof(System.Drawing.Color) || type == typeof(string) || type.IsPrimitive;
            }
        }
    }
}
