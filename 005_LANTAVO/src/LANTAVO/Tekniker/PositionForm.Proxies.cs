/*
 * Static helpers forward one call each to an AutoCAD editor, entity or block, a WinForms control,
 * or the rebar library, gated by two caller-supplied arguments. A helper acts only when key XOR
 * check, minus its own constant, is zero (or one, in the two-way switches). Any other pair skips
 * the call and returns a fixed fallback or nothing. The helpers share no state, and DrawingState
 * simply groups drawing data.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using LANTAVO.Main;
using Braviro.Acad;
using Braviro.Rebar;
using System.Security;

namespace LANTAVO.Tekniker
{
  public partial class PositionForm : Form
  {
    [SecuritySafeCritical]
    static internal PromptDoubleResult GetDoubleInput<T0, T1>(T0 editor, T1 options, short key, int check) where T0 : Editor where T1 : PromptDoubleOptions
    {
      // For example, key 0 and check 37 give 37, and 37 minus 37 is 0, so the prompt runs; any
      // other pair returns null, so callers must check for null before reading the result.
      if ((key ^ check) - 37 == 0)
        return editor.GetDouble(options);
      return null;
    }
    [SecuritySafeCritical]
    static internal int FindComboItem<T0, T1>(T0 comboBox, T1 text, char key, short check) where T0 : ComboBox where T1 : class
    {
      // A failed guard returns 0, which FindString also returns for a match on the first item.
      if ((check ^ key) - 59 == 0)
        return comboBox.FindString((string)(object)text);
      return 0;
    }
    [SecuritySafeCritical]
    static internal void SetCircleCenter<T0>(T0 circle, Point3d center, char key, int check) where T0 : Circle
    {
      if ((key ^ check) - 122 == 0)
        circle.Center = center;
    }
    [SecuritySafeCritical]
    static internal bool InsertBlock<T0>(T0 block, int key, char check) where T0 : Braviro.Acad.Block
    {
      // Two guard results pick different calls: key 1 with check 23 gives 22, and 22 minus 22 is
      // 0, selecting prepareExt; a result of 1 selects insert.
      switch ((check ^ key) - 22)
      {
        case 0:
          return block.prepareExt();
        case 1:
          return block.insert();
        default:
          return true;
      }
    }
    [SecuritySafeCritical]
    static internal int GetSizeDimension(ref System.Drawing.Size size, char key, char check)
    {
      // Zero yields Height and one yields Width; the size is passed by ref but only read.
      switch ((key ^ check) - 123)
      {
        case 0:
          return size.Height;
        case 1:
          return size.Width;
        default:
          return 10;
      }
    }
    [SecuritySafeCritical]
    static internal System.Drawing.Point GetControlLocation<T0>(T0 control, int key, char check) where T0 : Control
    {
      if ((check ^ key) - 117 == 0)
        return control.Location;
      return default(System.Drawing.Point);
    }
    [SecuritySafeCritical]
    static internal int GetPointCoordinate(ref System.Drawing.Point point, char key, short check)
    {
      // Unmatched pairs return 13, which cannot be told apart from a real coordinate of 13.
      switch ((key ^ check) - 22)
      {
        case 0:
          return point.X;
        case 1:
          return point.Y;
        default:
          return 13;
      }
    }
    [SecuritySafeCritical]
    static internal bool ApplyTextValue<T0>(T0 textBox, ref SBoyut value, char key, int check) where T0 : TextBox
    {
      // Both routes get value by ref, so the caller's SBoyut may be replaced; a failed guard
      // reports true without reading the text box.
      switch ((check ^ key) - 121)
      {
        case 0:
          return Utils.evalText((TextBox)textBox, ref value);
        case 1:
          return Utils.evalGapText((TextBox)textBox, ref value);
        default:
          return true;
      }
    }
    [SecuritySafeCritical]
    static internal bool CheckUseDemIsmi<T0>(T0 rebar, short key, int check) where T0 : Donati
    {
      // A failed guard returns true, the same as a set flag.
      if ((key ^ check) - 82 == 0)
        return rebar.UseDemIsmi;
      return true;
    }
    [SecuritySafeCritical]
    static internal bool ValidateDemir(ref CDemir steel, char key, short check)
    {
      // Steel is passed by ref, so calcLen may change the caller's CDemir.
      if ((check ^ key) - 105 == 0)
        return Poz.calcLen(ref steel);
      return true;
    }
    [SecuritySafeCritical]
    static internal void ApplyReadOnly<T0>(T0 textBox, bool value, short key, char check) where T0 : TextBoxBase
    {
      if ((check ^ key) - 12 == 0)
        textBox.ReadOnly = value;
    }
    [SecuritySafeCritical]
    static internal void ApplyFormatting<T0>(T0 listControl, bool value, char key, short check) where T0 : ListControl
    {
      if ((check ^ key) - 89 == 0)
        listControl.FormattingEnabled = value;
    }
    /// <summary>
    /// Mutable holder; every field starts at its default value until assigned.
    /// </summary>
    internal sealed class DrawingState
    {
      internal CDemir Steel;
      internal ObjectId BlockId;
      internal ObjectId CircleId;
      internal Point3d Center;
      internal double Distance;
      internal DrawingState()
        : base()
      {
      }
    }
  }
}
