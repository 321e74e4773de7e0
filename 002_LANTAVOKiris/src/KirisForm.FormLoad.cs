/*
 * Loads data into a form's lists and controls when the form loads and when it is shown. LoadValues
 * reads the positive distances out of the project's MGYuv text. RefreshPathList and AddPath keep
 * the second axis combo box in step with axisSettings.MainAxes, and UpdateControls resets or
 * redraws the grid and preview according to the current main axis. OnFormLoad runs its setup steps
 * in a fixed order, so the path combo is filled before SelectCurrentPath looks up the current axis
 * in it. OnFormShown stops with a message when the main axis name is empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
	public partial class KirisForm : Form
	{
		/// <summary>
		/// Rebuilds distanceList from MGYuv with ';' as the separator. Each entry is parsed, and an
		/// entry that fails to parse counts as 0. Zero and negative values are dropped, so
		/// "3;x;-1;2" gives [2, 3] after sorting.
		/// </summary>
		private void LoadValues()
		{
			StringCollection values = new StringCollection();
			// The list is cleared first, so when the split call returns false the list ends up
			// empty rather than keeping old values.
			distanceList.Clear();
			if (!App.Icons.FlagState.SplitStringList<string>(ProjectGlobals.CurrentProject.MGYuv, ';', ref values, 348, 'ĺ'))
			{
				return;
			}
			object enumerator = BeamPrompts.GetStringEnumerator<StringCollection>(values, 212, '\u008F');
			try
			{
				while (fBar.MoveNext<StringEnumerator>((StringEnumerator)enumerator, 126, 53))
				{
					object current = ControlHelpers.GetCurrentString<StringEnumerator>(enumerator as StringEnumerator, 733, 648);
					double distance;
					try
					{
						distance = KirisMessages.ParseNumber<string>(current as string, 'Î', 253);
					}
					catch
					{
						distance = 0.0;
					}
					if (distance > 0.0)
					{
						distanceList.Add(distance);
					}
				}
			}
			finally
			{
				// This runs in finally, so the enumerator is disposed even when the loop throws,
				// but only if it implements IDisposable.
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			distanceList.Sort();
		}

		/// <summary>
		/// Clears the second axis combo and re-adds the main axes in list order, skipping each one
		/// for which the ContainsText check against the decoded string is true.
		/// </summary>
		private void RefreshPathList()
		{
			GetComboItems<ComboBox>(axisComboBox2, 851, '̺').Clear();
			for (int i = 0; i < axisSettings.MainAxes.Count; i++)
			{
				if (KirisMessages.ContainsText<string, string>(axisSettings.MainAxes[i], cmdKiris.DecodeString(null, 'W', 660539999, 8), 689, 663))
				{
					continue;
				}
				GetComboItems<ComboBox>(axisComboBox2, 664, '˱').Add(axisSettings.MainAxes[i]);
			}
		}

		/// <summary>
		/// A name that matches the current main axis is ignored. A name containing any of the
		/// looked-up characters is rejected with a warning, and the combo is refocused and reset.
		/// Otherwise the name becomes the main axis with AksIndex -1.
		/// </summary>
		private void AddPath(string b)
		{
			if (KirisMessages.ContainsText<string, string>(axisSettings.MainAxis, b, 544, 518))
			{
				return;
			}
			if (ControlHelpers.FindAnyCharIndex<string>(b, BeamPrompts.ConvertToCharArray<string>(LookupCachedString(26550579, typeof(AksRightLeftFilter), 2), 794, 769), 26, 21) >= 0)
			{
				KirisHelper.ShowMessageBox<string, string>(cmdKiris.DecodeString(null, '¹', 660539801, 4), cmdKiris.DecodeString(null, 'ñ', 660540267, 0), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 977, 904);
				BeamPrompts.TryFocusControl<Control>(axisComboBox2, 'ğ', 'Ŗ');
				fEtriye.ResetComboBox<ComboBox>(axisComboBox2, 425, 416);
				return;
			}
			axisSettings.MainAxis = b;
			axisSettings.AksIndex = -1;
			// A name already in MainAxes only changes MainAxis. A new name is appended to the list
			// and the combo, selected, and the controls and preview are redrawn.
			if (!axisSettings.MainAxes.Contains(b))
			{
				axisSettings.MainAxes.Add(b);
				axisComboBox2.Items.Add(b);
				axisComboBox2.SelectedIndex = axisComboBox2.FindStringExact(b);
				UpdateControls();
				DrawPreviewImage();
			}
		}

		private void SelectCurrentPath()
		{
			// A negative index means the current axis is not in the combo, so the selection is
			// left unchanged.
			int index = Section.FindComboBoxItemIndex<string, ComboBox>(axisComboBox2, axisSettings.MainAxis, 83, '\u0010');
			if (index >= 0)
			{
				axisComboBox2.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Keeps only the KIRS beams whose main axis the matcher accepts. Returns true at the first
		/// beam whose left or right axis matches name.
		/// </summary>
		private bool FindKiris(string axisName, string name)
		{
			AxisNameMatcher matcher = new AxisNameMatcher();
			matcher.ExpectedAxisName = axisName;
			List<CKiris> axisBeams = KIRS.Where((CKiris kiris) => matcher.MatchesMainAxisName(kiris)).ToList();
			for (int i = 0; i < axisBeams.Count; i++)
			{
				if (KirisMessages.ContainsText<string, string>(axisBeams[i].AksL, name, 144, 182) || KirisMessages.ContainsText<string, string>(axisBeams[i].AksR, name, 176, 150))
				{
					return true;
				}
			}
			return false;
		}

		private void UpdateColumnHeaders()
		{
			BeamPrompts.SetControlText<Control, string>(axisSettings.UnitLabel, fCopyMainAxis.FormatText<string, object>(LookupCachedString(26550567, typeof(ColumnTexts), 0), LocalizedLabels.UNTSHORT[(int)ControlHelpers.GetProjectUnit<CProject>(ProjectGlobals.CurrentProject, 802, 827)], 74, 'H'), 446, 'Ƕ');
			string header = fCopyMainAxis.FormatText<string, object>(cmdKiris.DecodeString(null, '|', 660539713, 4), LocalizedLabels.UNTSHORT[(int)ControlHelpers.GetProjectUnit<CProject>(ProjectGlobals.CurrentProject, 927, 902)], 704, '˂');
			SetColumnHeader<DataGridViewColumn, string>(KirisHelper.FindColumnByName<DataGridViewColumnCollection, string>(Section.GetDataGridViewColumns<DataGridView>(axisSettings.Grid, 'Ő', 'Ę'), cmdKiris.DecodeString(null, '[', 660539742, 0), 'ȹ', 608), header, 'ʘ', 'ʦ');
			// The header variable is reused for a second column, this time indexed by the
			// project's Units directly.
			header = string.Format(LookupCachedString(26550602, typeof(Resources2.CharTable), 3), LocalizedLabels.UNTSHORT[(int)ProjectGlobals.CurrentProject.Units]);
			axisSettings.Grid.Columns[LookupCachedString(26550640, typeof(AqTargetFilter), 2)].HeaderText = header;
		}

		/// <summary>
		/// When axisComboBox has items, it selects the first one and returns, so the checks below
		/// run only when that combo is empty.
		/// </summary>
		private void UpdateControls()
		{
			if (GetComboItems<ComboBox>(axisComboBox, 933, 'ό').Count > 0)
			{
				cmdKiris.SetSelectedIndex<ListControl>(axisComboBox, 0, 710, 717);
				return;
			}
			// With no main axes, status text, name box and preview are reset to their empty state.
			if (GetComboItems<ComboBox>(axisComboBox2, 35, 'J').Count == 0)
			{
				BeamPrompts.SetControlText<Control, string>(axisSettings.StatusText, LookupCachedString(26551022, typeof(Section.DemirPredicates), 7), 638, 'ȶ');
				BeamPrompts.SetControlText<Control, string>(nameTextBox, LookupCachedString(26551023, typeof(KirisFilter), 6), 988, 'Δ');
				SetPictureImage<Image, PictureBox>(axisSettings.SeatPicture, null, '̂', 776);
				return;
			}
			// A match here leaves all the controls as they are.
			if (KirisMessages.ContainsText<string, string>(axisSettings.MainAxis, LookupCachedString(26551021, typeof(LabelFormat), 4), 376, 350))
			{
				return;
			}
			// This match clears the status, name box and picture, the same as the empty case.
			if (KirisMessages.ContainsText<string, string>(axisSettings.MainAxis, cmdKiris.DecodeString(null, '\u00AD', 660539991, 0), 304, 278))
			{
				axisSettings.StatusText.Text = LookupCachedString(26551019, typeof(AxisClosure), 2);
				nameTextBox.Text = LookupCachedString(26551018, typeof(Section.DemirPredicates), 3);
				axisSettings.SeatPicture.Image = null;
				return;
			}
			UpdateGrid();
			DrawPreview();
		}

		private void UpdateMenuState()
		{
			// The selected tab's Tag decides the copy item, the cell copy item and the cancel
			// button's visibility, each by comparing its text with a fixed string.
			object tag = fEtriye.GetTagValue<Control>(Section.GetSelectedTabPage<TabControl>(axisSettings.Tabs, 448, 479), 'Ǥ', 'ǥ');
			Section.SetToolStripItemEnabled<ToolStripItem>(axisSettings.CopyItem, KirisMessages.ContainsText<string, string>(fCopyMainAxis.ToStringOrNull<object>(tag, 707, 727), LookupCachedString(26550649, typeof(Section), 6), 700, 666), 76, 'S');
			cellCopyMenuItem.Enabled = fCopyMainAxis.ToStringOrNull<object>(tag, 214, 194) == cmdKiris.DecodeString(null, '\u009F', 660539742, 5);
			cancelButton.Visible = tag.ToString() == LookupCachedString(26550631, typeof(DimStyleSourceA), 2);
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			SetButtonImage();
			UpdateColumnHeaders();
			UpdateMenuState();
			RefreshPathList();
			SelectCurrentPath();
			ShowWarning();
			DrawPreviewImage();
			DrawSeatImages();
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			if (BeamPrompts.GetStringLength<string>(axisSettings.MainAxis, 841, 873) < 1)
			{
				KirisHelper.ShowMessageBox<string, string>(cmdKiris.DecodeString(null, ']', 660539735, 6), LookupCachedString(26550629, typeof(Section.BlockHost), 6), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 760, 673);
				return;
			}
			// The form is hidden while AddNewAks runs, then shown again before the controls are
			// refreshed.
			BeamPrompts.HideControl<Control>(this, 410, 395);
			AddNewAks();
			Show();
			UpdateControls();
		}

		/// <summary>
		/// These click handlers pass straight to the aks list operations without checks of their
		/// own.
		/// </summary>
		private void OnRefreshClick(object sender, EventArgs e)
		{
			DeleteAks();
		}

		private void OnSaveClick(object sender, EventArgs e)
		{
			MoveAksUp();
		}

		private void OnRunClick(object sender, EventArgs e)
		{
			MoveAksDown();
		}
	}
}
