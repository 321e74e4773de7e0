/*
 * Part of the KirisForm that connects a beam group record, a bar grid and a preview drawing.
 * InitializeGroup reads the group stored in the database under the main axis name plus
 * GroupFilter, or creates a new one, and fills the system text box from it. UpdateMainAxis writes
 * the group back under that same key. Edits in the bar grid are copied into the matching beam,
 * which then becomes SelectedKiris and is redrawn. DrawLabel places caption text on the preview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
	public partial class KirisForm : Form
	{
		/// <summary>
		/// Draws the first string twice and the second string once, each centred on its x and with
		/// its bottom edge at y = 169. For example, position 4 centres the labels at x = 274, 640
		/// and 460. Positions 0 to 2 share one layout. Any position outside 0 to 4 leaves every
		/// coordinate at 0.
		/// </summary>
		private void DrawLabel(int position, Graphics graphics)
		{
			Font fontedm = new Font(LookupCachedString(26550550, typeof(LabelStrings), 2), 12f, FontStyle.Italic);
			Brush brush = new SolidBrush(ResolveColor(918, 'ς'));
			StringFormat sfmat = new StringFormat();
			sfmat.Alignment = StringAlignment.Center;
			sfmat.LineAlignment = StringAlignment.Far;
			int x = 0;
			int offset = 0;
			int x2 = 0;
			int x3 = 0;
			string str;
			string str2;
			// With no selected beam, both labels use the same fallback string.
			if (SelectedKiris != null)
			{
				str = string.Format(cmdKiris.DecodeString(null, '\'', 660538042, 3), SelectedKiris.EtrDia1, SelectedKiris.EtrAra1);
				str2 = string.Format(cmdKiris.DecodeString(null, 'b', 660538033, 8), SelectedKiris.EtrDia1, SelectedKiris.EtrAra2);
			}
			else
			{
				str = LookupCachedString(26551017, typeof(KirisHelper.Ⴍ), 0);
				str2 = str;
			}
			switch (position)
			{
				case 0:
				case 1:
				case 2:
					x = 193;
					offset = 558;
					x2 = 377;
					x3 = 169;
					break;
				case 3:
					x = 186;
					offset = 551;
					x2 = 366;
					x3 = 169;
					break;
				case 4:
					x = 274;
					offset = 640;
					x2 = 460;
					x3 = 169;
					break;
			}
			graphics.DrawString(str, fontedm, brush, x, x3, sfmat);
			graphics.DrawString(str, fontedm, brush, (float)offset, (float)x3, sfmat);
			graphics.DrawString(str2, fontedm, brush, (float)x2, (float)x3, sfmat);
		}

		/// <summary>
		/// Does nothing when no group is loaded. Otherwise it copies the group's system name into
		/// the text box.
		/// </summary>
		private void ShowWarning()
		{
			if (axisSettings.KirGroup != null)
			{
				axisSettings.SistemTextBox.Text = axisSettings.KirGroup.Sistem;
			}
		}

		private void InitializeGroup()
		{
			// The group is stored under the main axis name joined directly to GroupFilter.
			// UpdateMainAxis writes under this same key.
			string groupKey = axisSettings.MainAxis + GroupFilter;
			axisSettings.KirGroup = (CKirGrp)KirisMessages.GetDictionaryElement<string, Database, string, string, string>(cmdKiris.GetDatabase(381, 'ŵ'), cmdKiris.DecodeString(null, 'v', 660537993, 5), LookupCachedString(26552988, typeof(fCopyMainAxis), 2), groupKey, fEtriye.GetAssemblyName('\u032E', 852), 238, '¥');
			// If no stored group exists, a new one is created for this axis and filter with a
			// default system name.
			if (axisSettings.KirGroup == null)
			{
				axisSettings.KirGroup = new CKirGrp();
				axisSettings.KirGroup.MainAxis = axisSettings.MainAxis;
				axisSettings.KirGroup.Grup = GroupFilter;
				axisSettings.KirGroup.Sistem = LookupCachedString(26551021, typeof(HeaderFontKey), 4);
			}
			// When the system name matches this looked-up value, it is rebuilt from the currently
			// selected beams.
			if (axisSettings.KirGroup.Sistem == LookupCachedString(26551023, typeof(AxisNameChecker), 6))
			{
				axisSettings.KirGroup.Sistem = GetSistemName();
			}
			ShowWarning();
		}

		/// <summary>
		/// Starts from a default value. While the result still equals the compared marker string,
		/// the next beam name replaces it. After that, each further name is added after a
		/// separator. If nothing is selected, the default value is returned.
		/// </summary>
		private string GetSistemName()
		{
			string result = LookupCachedString(26551021, typeof(Section), 4);
			foreach (CKiris item in selectedKirises)
			{
				if (result == LookupCachedString(26551019, typeof(FileKey), 2))
				{
					result = item.Name;
				}
				else
				{
					result = result + LookupCachedString(26550684, typeof(KirisForm), 6);
					result = result + item.Name;
				}
			}
			return result;
		}

		private void UpdateMainAxis()
		{
			if (axisSettings.KirGroup == null)
			{
				return;
			}
			// The group's axis and filter are updated before it is saved, and isGovFull is reset
			// to false on each save.
			string mainAxis = axisSettings.MainAxis + GroupFilter;
			axisSettings.KirGroup.MainAxis = axisSettings.MainAxis;
			axisSettings.KirGroup.Grup = GroupFilter;
			axisSettings.KirGroup.isGovFull = false;
			((XdBase)axisSettings.KirGroup).setDicListElem(cmdKiris.GetDatabase(645, 'ʍ'), cmdKiris.DecodeString(null, 'Î', 660537998, 2), LookupCachedString(26552986, typeof(Section.DemirPredicates), 4), mainAxis);
		}

		/// <summary>
		/// Returns false for rows without a Tag. Otherwise the Tag is read as an index into beams.
		/// Convert.ToInt32 turns a null cell into 0 and throws on text that is not numeric.
		/// </summary>
		private bool ReadRowValues(int row, int column)
		{
			DataGridView grid = axisSettings.BarGrid;
			DataGridViewRow gridRow = grid.Rows[row];
			if (gridRow.Tag == null)
			{
				return false;
			}
			int index = (int)gridRow.Tag;
			CKiris beam = beams[index];
			string columnName = grid.Columns[column].Name;
			object value = grid[column, row].Value;
			if (columnName == cmdKiris.DecodeString(null, 'Ë', 660541012, 5))
			{
				beam.monQty = Convert.ToInt32(value);
			}
			else if (columnName == cmdKiris.DecodeString(null, '´', 660540982, 7))
			{
				beam.monDia = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26552278, typeof(AxisNameMatcher), 4))
			{
				beam.uiLQty = Convert.ToInt32(value);
			}
			else if (columnName == cmdKiris.DecodeString(null, 'u', 660540898, 8))
			{
				beam.uiLDia = Convert.ToInt32(value);
			}
			else if (columnName == cmdKiris.DecodeString(null, 'ú', 660540914, 4))
			{
				beam.uiRQty = Convert.ToInt32(value);
			}
			else if (columnName == cmdKiris.DecodeString(null, 'Æ', 660540921, 5))
			{
				beam.uiRDia = Convert.ToInt32(value);
			}
			else if (columnName == cmdKiris.DecodeString(null, 'f', 660540945, 1))
			{
				beam.ackQty = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26552259, typeof(Selectors), 7))
			{
				beam.ackDia = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26552268, typeof(AksSearch), 2))
			{
				beam.aiLQty = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26552303, typeof(Selectors), 3))
			{
				beam.aiLDia = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26552315, typeof(AksFinder), 1))
			{
				beam.aiRQty = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26552305, typeof(AksFinder), 1))
			{
				beam.aiRDia = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26551825, typeof(cmdKiris), 7))
			{
				beam.govNOR = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26551839, typeof(cmdKiris), 6))
			{
				beam.govQty = Convert.ToInt32(value);
			}
			else if (columnName == LookupCachedString(26551811, typeof(cmdKiris), 0))
			{
				beam.govDia = Convert.ToInt32(value);
			}
			// This runs even when no column name matched, so any edit on a tagged row selects that
			// beam and redraws the preview.
			SelectedKiris = beam;
			DrawPreview();
			return true;
		}

		private void UpdateMenuEnabled()
		{
			// A BarRow below 0 means no bar row is selected, so all four row actions are disabled.
			axisSettings.ClearUiItem.Enabled = axisSettings.BarRow >= 0;
			axisSettings.ClearAiItem.Enabled = axisSettings.BarRow >= 0;
			axisSettings.ClearGovItem.Enabled = axisSettings.BarRow >= 0;
			axisSettings.CopyBarsItem.Enabled = axisSettings.BarRow >= 0;
		}

		private void RefreshSistem()
		{
			// Dimensions are recomputed first. KirGroup must already be loaded, because the next
			// line dereferences it.
			baseOffset2 = ComputeDimensions();
			axisSettings.KirGroup.Sistem = axisSettings.SistemTextBox.Text;
		}
	}
}
