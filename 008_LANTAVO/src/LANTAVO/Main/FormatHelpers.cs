/*
 * Groups one-line forwarding helpers, each performing a single call, property read or property
 * write on the object passed in and returning the result unchanged, so callers can reach AutoCAD,
 * WinForms, networking and rebar-model members through a static method. The helpers keep no state
 * and need no particular call order. Alongside them sit four integer constants and a nested class
 * that only declares fields for a settings window's values and controls.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using MM = System.Math;
using System.IO;

using Autodesk.AutoCAD.ApplicationServices;
using Ap = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using DS = Autodesk.AutoCAD.DatabaseServices;
using ACOND = Autodesk.AutoCAD.DatabaseServices.OpenCloseTransaction;
using ObjectIdCollection =  Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection;
using AGE = Autodesk.AutoCAD.GraphicsInterface;

using System.Windows.Forms;
using Braviro.Rebar;

namespace LANTAVO.Main {
  public static class FormatHelpers {
    /// <summary>
    /// These are compile-time constants, so their values are copied into callers at build time and
    /// changing one means rebuilding every assembly that uses it.
    /// </summary>
    public const int Nine = 9, Eleven = 11,
          Seventeen = 17, FiftyOne = 51;
    //
    internal static string SliceText(string text, int start, int length, int key1, int key2) {
      // Returns length characters starting at index start; for example, text "abcdef" with start 2
      // and length 3 gives "cde". Substring throws ArgumentOutOfRangeException when start or
      // length is negative or start + length exceeds text.Length, and a null text throws
      // NullReferenceException.
      return text.Substring(start, length);
    }
    //
    internal static void ApplyUseDemIsmi(Braviro.Rebar.Donati donati, bool useName) {
      // Writes useName straight into UseDemIsmi on the given object; a null donati throws
      // NullReferenceException.
      donati.UseDemIsmi = useName;
    }
    //
    internal static PromptDoubleResult PromptAngle<T0, T1>(T0 editor, T1 options, int key1, int key2) where T0 : Editor where T1 : PromptAngleOptions {
      // The generic constraints admit any Editor and PromptAngleOptions subtype while still
      // calling GetAngle directly. A cancelled or failed prompt still returns a result object, so
      // check its Status before using Value.
      return editor.GetAngle(options);
    }
    //
    internal static Row GetRow<T0>(T0 rows, int index, int key1, int key2) where T0 : RowsCollection {
      // The as cast yields null instead of throwing when the element at index is not a Row, so
      // callers must null-check the result.
      return rows[index] as Row;
    }
    //
    internal static Stream OpenStream(WebClient client, string address) {
      // OpenRead sends the request for address and returns the response body as a readable stream.
      // The caller owns that stream and must dispose it to release the connection, and network or
      // HTTP errors surface as WebException.
      return client.OpenRead(address);
    }
    //
    internal static double GetAvailableLength(Braviro.Rebar.Balon balon, int key1, int key2) {
      // Returns the AvLen value of the given Balon as is, with no conversion or rounding.
      return balon.AvLen;
    }
    //
    internal static string ReadCurrentString(StringEnumerator enumerator) {
      // Current is valid only after MoveNext has returned true; before the first MoveNext or after
      // the end it throws InvalidOperationException, so this belongs inside an enumeration loop.
      return enumerator.Current;
    }
    //
    internal static void SetToolTipSize(System.Windows.Forms.PopupEventArgs e, System.Drawing.Size size) {
      // Meant for a ToolTip Popup handler, where the size set here replaces the size the tooltip
      // computed before it is drawn.
      e.ToolTipSize = size;
    }
    //
    internal static void SetAutoScroll(System.Windows.Forms.ScrollableControl control, bool enabled) {
      // With AutoScroll on, the control shows scroll bars whenever its child controls extend past
      // its client area.
      control.AutoScroll = enabled;
    }
    //
    internal sealed class SettingsDialog {
      internal CProject Project;
      /// <summary>
      /// Starts false, so a dialog that is never accepted reads as not confirmed.
      /// </summary>
      internal bool IsConfirmed;
      internal double ScaleFactor;
      internal double Tolerance;
      internal int Precision;
      internal int Count;
      /// <summary>
      /// These are only declarations: nothing here creates the buttons or wires their click events.
      /// </summary>
      internal System.Windows.Forms.Button OkButton;
      internal System.Windows.Forms.Button CancelButton;
      internal System.Windows.Forms.TabControl MainTabs;
      internal System.Windows.Forms.GroupBox MainGroup;
      internal System.Windows.Forms.Label NameLabel;
      internal System.Windows.Forms.TextBox NameTextBox;
      internal System.Windows.Forms.Label DateLabel;
      internal System.Windows.Forms.Label StartLabel;
      internal System.Windows.Forms.DateTimePicker DatePicker;
      internal System.Windows.Forms.Label DateNoteLabel;
      internal System.Windows.Forms.GroupBox QuantityGroup;
      internal System.Windows.Forms.Label QuantityLabel;
      internal System.Windows.Forms.TextBox QuantityTextBox;
      internal System.Windows.Forms.TextBox UnitTextBox;
      internal System.Windows.Forms.TabPage SummaryTab;
      internal System.Windows.Forms.GroupBox SummaryGroup;
      internal System.Windows.Forms.Label SummaryLabel;
      internal System.Windows.Forms.TextBox SummaryTextBox;
      internal System.Windows.Forms.GroupBox SummaryTotalsGroup;
      internal System.Windows.Forms.Label TotalLabel;
      internal System.Windows.Forms.Label TotalLengthLabel;
      internal System.Windows.Forms.Label TotalWeightLabel;
      internal System.Windows.Forms.Label TotalCountLabel;
      internal System.Windows.Forms.Label TotalNoteLabel;
      internal System.Windows.Forms.ComboBox LayerComboBox;
      internal System.Windows.Forms.TabPage ExtraTab;
      internal System.Windows.Forms.GroupBox ExtraGroup;
      internal System.Windows.Forms.ComboBox ExtraComboBox;
      internal System.Windows.Forms.Label ExtraLabel;
      internal System.Windows.Forms.TabPage ComponentTab;
      internal System.Windows.Forms.RadioButton ComponentRadioA;
      internal System.Windows.Forms.RadioButton ComponentRadioB;
      internal System.Windows.Forms.Label ComponentLabel;
      internal System.Windows.Forms.TextBox ComponentTextBox;
      internal System.Windows.Forms.PictureBox PreviewPicture;
      internal System.Windows.Forms.PictureBox IconPicture;
      internal System.Windows.Forms.GroupBox OptionsGroup;
      internal System.Windows.Forms.Label OptionsLabel;
      internal System.Windows.Forms.CheckBox OptionsCheckBox;
      internal System.Windows.Forms.TextBox OptionsTextBox;
      internal System.Windows.Forms.Label OptionsValueLabel;
      internal System.Windows.Forms.TextBox OptionsValueTextBox;
      internal System.Windows.Forms.Label OptionsUnitLabel;
      internal System.Windows.Forms.TextBox OptionsUnitTextBox;
      internal System.Windows.Forms.RadioButton ModeRadioA;
      internal System.Windows.Forms.RadioButton ModeRadioB;
      internal System.Windows.Forms.GroupBox ModeGroup;
      internal System.Windows.Forms.TextBox ModeTextBox;
      internal System.Windows.Forms.TextBox ModeSecondTextBox;
      internal System.Windows.Forms.CheckBox ModeCheckBox;
      internal System.Windows.Forms.Label ModeLabel;
      internal System.Windows.Forms.Label ModeNoteLabel;
      internal System.Windows.Forms.CheckBox ModeOptionCheckBox;
      internal System.Windows.Forms.Label ModeOptionLabel;
      internal System.Windows.Forms.TextBox ScaleTextBox;
      internal System.Windows.Forms.TextBox ScaleSecondTextBox;
      internal System.Windows.Forms.Label ScaleLabel;
      internal System.Windows.Forms.Label ScaleUnitLabel;
      internal System.Windows.Forms.Label ScaleNoteLabel;
      internal System.Windows.Forms.Label ScaleRatioLabel;
      internal System.Windows.Forms.Label ScaleOffsetLabel;
      internal System.Windows.Forms.Label ScaleFactorLabel;
      internal System.Windows.Forms.Label ScaleHintLabel;
      internal System.Windows.Forms.TextBox ScaleHintTextBox;
      internal System.Windows.Forms.Label HeightLabel;
      internal System.Windows.Forms.Label WidthLabel;
      internal System.Windows.Forms.GroupBox DimensionsGroup;
      internal System.Windows.Forms.GroupBox DimensionsSubGroup;
      internal System.Windows.Forms.Label HeightValueLabel;
      internal System.Windows.Forms.Label WidthValueLabel;
      internal System.Windows.Forms.TextBox DimensionsTextBox;
      internal System.Windows.Forms.Label DimensionsLabel;
      internal System.Windows.Forms.CheckBox AutoSizeCheckBox;
      internal System.Windows.Forms.CheckBox FixedSizeCheckBox;
      internal System.Windows.Forms.CheckBox ShowGridCheckBox;
      internal System.Windows.Forms.CheckBox SnapCheckBox;
      internal System.Windows.Forms.Label GridLabel;
      internal System.Windows.Forms.CheckBox LockCheckBox;
      internal System.Windows.Forms.TextBox GridTextBox;
      internal System.Windows.Forms.Label GridSpacingLabel;
      internal System.Windows.Forms.Label GridNoteLabel;
      internal System.Windows.Forms.TabPage LayoutTab;
      internal System.Windows.Forms.GroupBox LayoutGroup;
      internal System.Windows.Forms.Label LayoutLabel;
      internal System.Windows.Forms.ComboBox PaperComboBox;
      internal System.Windows.Forms.Label PaperLabel;
      internal System.Windows.Forms.Label PaperSizeLabel;
      internal System.Windows.Forms.Label PaperNoteLabel;
      internal System.Windows.Forms.GroupBox PrinterGroup;
      internal System.Windows.Forms.ComboBox PrinterComboBox;
      internal System.Windows.Forms.Label PrinterLabel;
      internal System.Windows.Forms.ComboBox ScaleComboBox;
      internal System.Windows.Forms.Label ScaleComboLabel;
      internal System.Windows.Forms.ComboBox UnitComboBox;
      internal System.Windows.Forms.Button BrowseButton;
      internal System.Windows.Forms.Label BrowseLabel;
      internal System.Windows.Forms.FlowLayoutPanel ButtonPanel;
      internal System.Windows.Forms.Panel ContentPanel;
      internal System.Windows.Forms.TextBox PathTextBox;
      internal System.Windows.Forms.Label PathLabel;
      internal System.Windows.Forms.TextBox PathSecondTextBox;
      internal System.Windows.Forms.Label PathNoteLabel;
      internal System.Windows.Forms.CheckBox PathCheckBox;
      internal System.Windows.Forms.PictureBox PathPicture;
      internal System.Windows.Forms.TextBox FooterTextBox;
      internal System.Windows.Forms.Label FooterLabel;
      internal System.Windows.Forms.Label FooterNoteLabel;
      internal System.Windows.Forms.ComboBox FooterComboBox;
      internal System.Windows.Forms.TextBox FooterSecondTextBox;
      internal System.Windows.Forms.Label FooterHintLabel;
      internal System.Windows.Forms.ComboBox FooterSecondComboBox;
      internal SettingsDialog() {
      }
    }
  }
  //
}
