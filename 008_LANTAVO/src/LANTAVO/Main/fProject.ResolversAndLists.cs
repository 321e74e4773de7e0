/*
 * Sets up a project form's static assembly and resource resolvers, draws icon-decorated combo and
 * list items, and manages a sorted list of round values. The static constructor registers the
 * resolvers once, guarded by the isPreviewReady flag. The add and remove handlers change
 * RandomValues, write it back to the project's RndVals, and then refill the list, so all three
 * stay in step. ApplyTableType and SyncTableState share state.IsConfirmed so that an ExtraComboBox
 * change made by ApplyTableType is not turned back into a signFormatCombo change. The static
 * generic helpers act only when their two trailing arguments XOR to a fixed value, after
 * subtracting an offset.
 */
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using App.Icons;

namespace LANTAVO.Main
{
 public partial class fProject : Form
 {
  [SecuritySafeCritical]
  static fProject()
  {
   // Runs once before the type is first used, so the resolvers exist before any fProject code
   // executes.
   fProject.RegisterResolvers();
  }

  protected override void Dispose(bool disposing)
  {
   if (disposing)
   {
    if (this.components != null)
    {
     this.components.Dispose();
    }
   }
   base.Dispose(disposing);
  }

  [SecuritySafeCritical]
  internal static void RegisterResolvers()
  {
   // Lock-free fast path. The flag is checked again under the lock so that threads racing past
   // this point still register each handler only once.
   if (fProject.isPreviewReady)
   {
    return;
   }
   lock (typeof(fProject))
   {
    if (!fProject.isPreviewReady)
    {
     fProject.isPreviewReady = true;
     // The runtime raises these events when it cannot find a resource or an assembly, which lets
     // the handlers supply one.
     AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(FlagState.ResolveAssembly);
     AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(DimensionTranslator.ResolveAssembly);
    }
   }
  }

  private void RemoveRoundValue(object sender, EventArgs e)
  {
   object selected = this.randomList.SelectedItem;
   if (selected == null)
   {
    return;
   }
   // The selected item is removed only if its converted double exactly matches an entry. Otherwise
   // nothing changes.
   double roundValue = LANTAVO.DemMetraj.fBalon.ConvertToDouble(selected, 332, 378);
   if (this.RandomValues.Contains(roundValue))
   {
    this.RandomValues.Remove(roundValue);
    // RndVals is rebuilt from the whole list after each change rather than edited in place.
    this.state.Project.RndVals = ProjectGlobals.Doubles2Rnds(this.RandomValues);
    this.FillRandomList();
   }
  }

  private void DrawComboItem(object sender, DrawItemEventArgs e)
  {
   int index = e.Index;
   // Index is -1 when there is no item to draw, for example in an empty combo, so Items must not
   // be read.
   if (index < 0)
   {
    return;
   }
   object icon;
   // Items 1 and 2 get their own icons, and every other index gets the default one.
   switch (index)
   {
   case 1:
    icon = IconResources.IconImage59;
    break;
   case 2:
    icon = IconResources.IconImage60;
    break;
   default:
    icon = IconResources.IconImage58;
    break;
   }
   object brush = new SolidBrush(e.ForeColor);
   // Text starts just right of the icon and 2 pixels below the top of the item bounds.
   int x = e.Bounds.Left + ((Image)icon).Width;
   int y = e.Bounds.Top + 2;
   // The background is painted first so the icon and text drawn next appear on top of it.
   e.DrawBackground();
   e.DrawFocusRectangle();
   e.Graphics.DrawImage((Image)icon, e.Bounds.Left, e.Bounds.Top);
   e.Graphics.DrawString(this.araOkuCombo.Items[index].ToString(), e.Font, (Brush)brush, (float)x, (float)y);
  }

  private void DrawListItem(object sender, DrawItemEventArgs e)
  {
   int index = e.Index;
   if (index < 0)
   {
    return;
   }
   object icon;
   if (index == 1)
   {
    icon = IconResources.IconImage72;
   }
   else
   {
    icon = IconResources.IconImage71;
   }
   object brush = new SolidBrush(e.ForeColor);
   int x = e.Bounds.Left + ((Image)icon).Width;
   int y = e.Bounds.Top + 2;
   e.DrawBackground();
   e.DrawFocusRectangle();
   e.Graphics.DrawImage((Image)icon, e.Bounds.Left, e.Bounds.Top);
   e.Graphics.DrawString(this.state.FooterSecondComboBox.Items[index].ToString(), e.Font, (Brush)brush, (float)x, (float)y);
  }

  private void AddRoundValue(object sender, EventArgs e)
  {
   try
   {
    // If the text cannot be parsed, the exception is swallowed by the empty catch below, leaving
    // the list and project untouched.
    double roundValue = LayProp.ParseDouble(this.pageTextBox.Text, 499, 'Ǻ');
    // Only values from 0 up to the project limit that are not already present are accepted. A
    // duplicate or negative entry is silently ignored.
    if (roundValue < 0.0)
    {
     return;
    }
    if (roundValue > RebarMessages.GetProjectValue(this.state.Project, 'ȝ', 'ȸ'))
    {
     return;
    }
    if (this.RandomValues.Contains(roundValue))
    {
     return;
    }
    this.RandomValues.Add(roundValue);
    // Sorting keeps RandomValues ascending after each insert.
    this.RandomValues.Sort();
    this.state.Project.RndVals = ProjectGlobals.Doubles2Rnds(this.RandomValues);
    this.FillRandomList();
   }
   catch
   {
   }
  }

  private void ApplyTableType(object sender, EventArgs e)
  {
   int index = this.signFormatCombo.SelectedIndex;
   if (index < 0)
   {
    return;
   }
   object image;
   // Indices 0 to 5 each map to an image. Any other index yields null, which clears the picture.
   switch (index)
   {
   case 0:
    image = IconResources.IconImage65;
    break;
   case 1:
    image = IconResources.IconImage66;
    break;
   case 2:
    image = IconResources.IconImage67;
    break;
   case 3:
    image = IconResources.IconImage68;
    break;
   case 4:
    image = IconResources.IconImage69;
    break;
   case 5:
    image = IconResources.IconImage70;
    // The flag is set before changing ExtraComboBox, so a SyncTableState run triggered by that
    // change clears the flag and returns without touching signFormatCombo.
    this.state.IsConfirmed = true;
    this.state.ExtraComboBox.SelectedIndex = 2;
    break;
   default:
    image = null;
    break;
   }
   this.state.PathPicture.Image = (Bitmap)image;
  }

  private void SyncTableState(object sender, EventArgs e)
  {
   if (this.state.IsConfirmed)
   {
    this.state.IsConfirmed = false;
    return;
   }
   this.state.IsConfirmed = false;
   // Choosing index 2 here selects the last sign format.
   if (this.state.ExtraComboBox.SelectedIndex == 2)
   {
    this.signFormatCombo.SelectedIndex = 5;
   }
  }

  [SecuritySafeCritical]
  internal static bool CompareReferences<T0, T1>(T1 left, T0 right, char selector, short key)
   where T0 : Autodesk.AutoCAD.Runtime.DisposableWrapper
   where T1 : Autodesk.AutoCAD.Runtime.DisposableWrapper
  {
   // A result of 0 compares with !=, 1 compares with ==, and any other value returns true.
   switch ((selector ^ key) - 121)
   {
   case 0:
    return (Autodesk.AutoCAD.Runtime.DisposableWrapper)left != (Autodesk.AutoCAD.Runtime.DisposableWrapper)right;
   case 1:
    return (Autodesk.AutoCAD.Runtime.DisposableWrapper)left == (Autodesk.AutoCAD.Runtime.DisposableWrapper)right;
   default:
    return true;
   }
  }

  [SecuritySafeCritical]
  internal static string ReadRebarField<T0>(T0 rebar, short field, int key) where T0 : Braviro.Rebar.Donati
  {
   object result;
   // Results 0 to 5 select one of six string fields. Anything else returns null.
   switch ((field ^ key) - 48)
   {
   case 0:
    result = rebar.B1T;
    break;
   case 1:
    result = rebar.B2T;
    break;
   case 2:
    result = rebar.B8T;
    break;
   case 3:
    result = rebar.DemIsmi;
    break;
   case 4:
    result = rebar.Note;
    break;
   case 5:
    result = rebar.Code;
    break;
   default:
    result = null;
    break;
   }
   return (string)result;
  }

  [SecuritySafeCritical]
  internal static Autodesk.AutoCAD.DatabaseServices.DBObject GetDbObject<T0>(T0 transaction, Autodesk.AutoCAD.DatabaseServices.ObjectId id, Autodesk.AutoCAD.DatabaseServices.OpenMode mode, char selector, int key) where T0 : Autodesk.AutoCAD.DatabaseServices.Transaction
  {
   object result = null;
   // When the arguments do not match, nothing is opened and null is returned, so callers must
   // handle null.
   if ((key ^ selector) - 123 == 0)
   {
    result = transaction.GetObject(id, mode);
   }
   return (Autodesk.AutoCAD.DatabaseServices.DBObject)result;
  }

  [SecuritySafeCritical]
  internal static int CompareStrings<T0, T1>(T0 first, T1 second, bool ignoreCase, int selector, int key) where T0 : class where T1 : class
  {
   if ((key ^ selector) - 64 == 0)
   {
    return string.Compare((string)(object)first, (string)(object)second, ignoreCase);
   }
   // 12 is indistinguishable from a positive comparison result.
   return 12;
  }

  [SecuritySafeCritical]
  internal static void SetControlName<T0, T1>(T0 control, T1 name, char selector, short key) where T0 : Control where T1 : class
  {
   // The name is left unchanged when the arguments do not match.
   if ((selector ^ key) - 100 == 0)
   {
    control.Name = (string)(object)name;
   }
  }

  [SecuritySafeCritical]
  internal static void SetGridCell<T0, T1, T2>(T1 grid, T2 columnName, int rowIndex, T0 cell, short selector, int key)
   where T0 : DataGridViewCell
   where T1 : DataGridView
   where T2 : class
  {
   // When the arguments do not match, the cell is not assigned.
   if ((key ^ selector) - 70 == 0)
   {
    grid[(string)(object)columnName, rowIndex] = cell;
   }
  }
 }
}
