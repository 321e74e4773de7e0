/*
 * Fills two combo boxes from a localized label list, switches panels and option controls from the
 * project settings and from which bar items are selected, sets menu item states from the column
 * list, and asks for a file path and writes the data to it. ApplyModeState delegates to
 * HasValidPair when two items qualify and to GetMatchState when four do. SaveBinary writes four
 * objects one after another into a single stream, so anything reading the file back has to follow
 * that same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LANTAVO.Main;
using System.Linq;

namespace LANTAVO.Kolon
{
  public partial class fKolon : System.Windows.Forms.Form
  {
    /// <summary>
    /// Each item keeps its source index as Value, so a selection maps back to a KOLBIR position
    /// rather than a combo position. With four labels, AltCombo gets indices 0, 1, 3 and
    /// GradeComboBox gets 1, 2, 3.
    /// </summary>
    private void PopulateCombos()
    {
      // Clearing first stops repeated calls from adding the entries twice.
      AltCombo.Items.Clear();
      GradeComboBox.Items.Clear();

    int n = LocalizedLabels.KOLBIR.Count();

    for (int i = 0; i < n; i++)
    {
      if (i != 2)
      { TComboboxItem t = new TComboboxItem();
        t.Text = LocalizedLabels.KOLBIR[i];
        t.Value = i;
        AltCombo.Items.Add(t);
      }

      if (i != 0)
      { TComboboxItem temp = new TComboboxItem();
        temp.Text = LocalizedLabels.KOLBIR[i];
        temp.Value = i;
        GradeComboBox.Items.Add(temp);
      }
    }
    }
    private void UpdateVisibility()
    {
      ControlPanel.Enabled = model.ProjectIndex.Ust == KolonOturma.Boyut;
      model.MainPanel.Visible = model.ProjectIndex.Alt == KolonOturma.Temel;
    }
    /// <summary>
    /// Returns true only when exactly two items pass IsStatusTwoMasked, they share the same No, and
    /// they come in the order Top then Bottom or Left then Right. The reversed order returns false.
    /// </summary>
    private bool HasValidPair()
    {
      List<CDonati> donati2 = model.Items.Where(BarFilters.Instance.IsStatusTwoMasked).ToList();
      if (donati2 == null)
        return false;
      if (donati2.Count != 2)
        return false;
      if (donati2[0].No != donati2[1].No)
        return false;
      if (donati2[0].Pos == ColBarPos.Top && donati2[1].Pos == ColBarPos.Bottom)
        return true;
      if (donati2[0].Pos == ColBarPos.Left && donati2[1].Pos == ColBarPos.Right)
        return true;

      return false;
    }
    /// <summary>
    /// Returns -1 unless exactly four items pass IsStatusTwoChecked. It returns 1 when all four
    /// pass HasNoOne. Otherwise it returns 0 when the items split two-and-two across a pair of
    /// positions (three/four, else one/two) and the No values of the two sides match.
    /// </summary>
    private int GetMatchState()
    {
      List<CDonati> donati2 = model.Items.Where(BarFilters.Instance.IsStatusTwoChecked).ToList();
      if (donati2 == null)
        return -1;
      if (donati2.Count != 4)
        return -1;
      if (donati2.Count(BarFilters.Instance.HasNoOne) == 4)
        return 1;

      if (donati2.Count(BarFilters.Instance.IsPosThree) == 2 && donati2.Count(BarFilters.Instance.IsPosFour) == 2)
      {
        // These lists are filtered from all of model.Items, not from donati2. Matching works
        // first-to-first or crosswise, so Nos {5,7} and {7,5} both give 0.
        var p0 = model.Items.Where(BarFilters.Instance.IsPosThreeChecked).ToList();
        var p1 = model.Items.Where(BarFilters.Instance.IsPosFourChecked).ToList();

        if (p0[0].No == p1[0].No && p0[1].No == p1[1].No)
          return 0;
        if (p0[0].No == p1[1].No && p0[1].No == p1[0].No)
          return 0;
        return -1;
      }

      if (donati2.Count(BarFilters.Instance.IsPosOne) != 2)
        return -1;
      if (donati2.Count(BarFilters.Instance.IsPosTwo) != 2)
        return -1;

      var p2 = model.Items.Where(BarFilters.Instance.IsPosOneChecked).ToList();
      var p3 = model.Items.Where(BarFilters.Instance.IsPosTwoChecked).ToList();

      if (p2[0].No == p3[0].No && p2[1].No == p3[1].No)
        return 0;
      if (p2[0].No == p3[1].No && p2[1].No == p3[0].No)
        return 0;
      return -1;
    }
    /// <summary>
    /// The count of items passing IsStatusTwoWithMask picks the case. Below 2 disables the group.
    /// Exactly 2 with a valid pair forces OptionB. Exactly 4 forces OptionA when the match state is
    /// 0, or ModeRadioButton when it is 1. Any other count hides the group.
    /// </summary>
    private void ApplyModeState()
    {
      int n2 = model.Items.Count(BarFilters.Instance.IsStatusTwoWithMask);
      if (n2 < 2)
      {
        OptionsGroup2.Enabled = false;
        return;
      }
      if (n2 == 2)
      {
        if (!HasValidPair())
        {
          OptionsGroup2.Enabled = false;
          return;
        }
        OptionsGroup2.Enabled = true;
        model.OptionB.Checked = true;
        model.OptionB.Enabled = true;
        model.OptionA.Enabled = false;
        ModeRadioButton.Enabled = false;
        return;
      }
      if (n2 != 4)
      {
        OptionsGroup2.Visible = false;
        return;
      }
      int n3 = GetMatchState();
      if (n3 < 0)
      {
        OptionsGroup2.Enabled = false;
        return;
      }
      if (n3 == 0)
      {
        OptionsGroup2.Enabled = true;
        model.OptionB.Enabled = false;
        model.OptionA.Checked = true;
        model.OptionA.Enabled = true;
        ModeRadioButton.Enabled = false;
        return;
      }
      OptionsGroup2.Visible = true;
      model.OptionB.Enabled = false;
      model.OptionA.Enabled = false;
      ModeRadioButton.Checked = true;
      ModeRadioButton.Enabled = true;
    }
    /// <summary>
    /// Open needs at least one column passing IsTipZeroChecked, Close needs at least one passing
    /// IsTipNonZero, and Save needs any column at all.
    /// </summary>
    private void UpdateMenuState()
    {
      bool value;
      value = Columns.Count(BarFilters.Instance.IsTipZeroChecked) > 0;
      OpenMenuItem.Enabled = value;
      value = Columns.Count(BarFilters.Instance.IsTipNonZero) > 0;
      model.CloseMenu.Enabled = value;
      value = Columns.Count > 0;
      SaveMenuItem.Enabled = value;
    }
    /// <summary>
    /// Browse shows an open dialog; otherwise a save dialog suggests a name built from A and B, so
    /// 30 and 50 give "30x50.3dcol". Both return null on cancel.
    /// </summary>
    private string ShowFileDialog(bool Browse)
    {
      FileDialog oFile;
      string temp = ProjectGlobals.APPLPATH;
      if (Browse)
      {
        oFile = new OpenFileDialog();
        oFile.InitialDirectory = temp;
        oFile.Filter = "3D Col files(*.3dcol)|*.3dcol";
        oFile.FilterIndex = 1;
        oFile.RestoreDirectory = true;
        if (oFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          return oFile.FileName;
        return null;
      }
      oFile = new SaveFileDialog();
      oFile.InitialDirectory = temp;
      oFile.AddExtension = true;
      oFile.CheckPathExists = true;
      oFile.Filter = "3D Col files(*.3dcol)|*.3dcol";
      oFile.FilterIndex = 1;
      oFile.FileName = string.Format("{0}x{1}.3dcol", model.ProjectIndex.A, model.ProjectIndex.B);
      if (oFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return null;
      return oFile.FileName;
    }
    /// <summary>
    /// FileMode.Create overwrites any existing file. On a serialization error the stream is closed,
    /// the message is shown and false is returned. An error from File.Open happens before the try,
    /// so it is not caught here.
    /// </summary>
    private bool SaveBinary(string filename)
    {
      BinaryFormatter formatter = new BinaryFormatter();
      Stream stream = File.Open(filename, FileMode.Create);
      try
      {
        formatter.Serialize(stream, model.ProjectIndex);
        formatter.Serialize(stream, this.Lines);
        formatter.Serialize(stream, model.Items);
        formatter.Serialize(stream, this.Columns);
      }
      catch (Exception ex)
      {
        stream.Close();
        MessageBox.Show(ex.Message);
        return false;
      }
      stream.Close();
      return true;
    }
  }
}
