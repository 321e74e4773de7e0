/*
 * Thin static wrappers over Windows Forms controls, the AutoCAD editor, geometry and database
 * calls, and a few project and rebar types, so callers reach each property or method through one
 * method call. Most methods pass their arguments straight through to one member. The methods that
 * switch on their two trailing key arguments XOR them, subtract a fixed offset, and let the result
 * pick which member to set or read. When the result matches no case, they do nothing or return a
 * fallback. The class holds no fields, so calls share no state beyond the one-time setup in the
 * static constructor.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using LANTAVO.Main;

internal sealed class ControlHelpers
{
	[global::System.Security.SecuritySafeCritical()]
	static ControlHelpers()
	{
		// The type initializer runs once, before the first use of any member of this class, so
		// this registration is done before any helper below executes.
		global::LANTAVO.Kiris.KirisHelper.RegisterResourceResolver();
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal Autodesk.AutoCAD.EditorInput.Editor GetEditor(short key1, int key2)
	{
		// The 'as' cast gives null instead of throwing when the stored object is not an Editor, so
		// callers must be ready for a null result.
		return Braviro.Acad.Dbase.Editor as Autodesk.AutoCAD.EditorInput.Editor;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetCheckBoxChecked<T>(T checkBox, bool value, short key1, short key2) where T : System.Windows.Forms.CheckBox
	{
		checkBox.Checked = value;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal LANTAVO.Main.DpUnit GetProjectUnit<T>(T project, int key1, short key2) where T : LANTAVO.Main.CProject
	{
		// DpUnit is returned as the project exposes it, with no conversion here.
		return project.Units;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal bool GetRadioChecked<T>(T radioButton, short key1, int key2) where T : System.Windows.Forms.RadioButton
	{
		return radioButton.Checked;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal double GetTextBoxReal<T>(T textBox, char key1, char key2) where T : System.Windows.Forms.TextBox
	{
		return Braviro.Acad.XStr.getReal(textBox);
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal bool IsCheckBoxChecked<T>(T checkBox, short key1, char key2) where T : System.Windows.Forms.CheckBox
	{
		return checkBox.Checked;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal string GetControlText<T>(T control, int key1, char key2) where T : System.Windows.Forms.Control
	{
		return control.Text;
	}

	/// <summary>
	/// Pairs with AreObjectIdsEqual: comparing an id against this value tests whether it refers to
	/// no object.
	/// </summary>
	[global::System.Security.SecuritySafeCritical()]
	static internal Autodesk.AutoCAD.DatabaseServices.ObjectId GetEmptyObjectId(char key1, int key2)
	{
		return Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal bool AreObjectIdsEqual(Autodesk.AutoCAD.DatabaseServices.ObjectId a1, Autodesk.AutoCAD.DatabaseServices.ObjectId a2, char key1, short key2)
	{
		return a1 == a2;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void ApplyBalonOptions<T>(T balon, bool value, int key1, int key2) where T : Braviro.Rebar.Balon
	{
		// The XOR of the keys minus 104 selects the property. For example, keys 104 and 0 give 0
		// and set ShowTotal, while 105 and 0 give 1 and set UseDemIsmi. Any other result leaves
		// the balon unchanged.
		switch ((key2 ^ key1) - 104)
		{
			case 0:
				balon.ShowTotal = value;
				break;
			case 1:
				balon.UseDemIsmi = value;
				break;
		}
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal Autodesk.AutoCAD.Geometry.Point2d OffsetPoint2d(Autodesk.AutoCAD.Geometry.Point2d point, Autodesk.AutoCAD.Geometry.Vector2d offset, char key1, int key2)
	{
		// Adding a vector translates the point, so (1,2) plus (3,4) gives (4,6).
		return point + offset;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal System.Windows.Forms.Control.ControlCollection GetChildControls<T>(T control, int key1, int key2) where T : System.Windows.Forms.Control
	{
		return control.Controls;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal int AddPoint3d<T>(T points, Autodesk.AutoCAD.Geometry.Point3d point, short key1, char key2) where T : Autodesk.AutoCAD.Geometry.Point3dCollection
	{
		// Returns the index at which the point was stored in the collection.
		return points.Add(point);
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetControlVisible<T>(T control, bool visible, char key1, short key2) where T : System.Windows.Forms.Control
	{
		control.Visible = visible;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal string GetCurrentString<T>(T enumerator, short key1, int key2) where T : System.Collections.Specialized.StringEnumerator
	{
		// Current is only valid after MoveNext on the enumerator has returned true.
		return enumerator.Current;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal System.Windows.Forms.DataGridViewRow GetRowAt<T>(T rows, int index, char key1, short key2) where T : System.Windows.Forms.DataGridViewRowCollection
	{
		// The indexer throws when index is outside 0 to Count minus 1.
		return rows[index];
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal System.Windows.Forms.DataGridViewCell GetCellAt<T>(T cellCollection, int index, int key1, short key2) where T : System.Windows.Forms.DataGridViewCellCollection
	{
		return cellCollection[index];
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal int FindAnyCharIndex<T>(T text, char[] chars, int key1, short key2) where T : class
	{
		// The cast through object throws InvalidCastException unless T is string at run time. The
		// result is -1 when none of the characters occur.
		return ((string)(object)text).IndexOfAny(chars);
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal int GetRowCount<T>(T rows, char key1, short key2) where T : System.Windows.Forms.DataGridViewRowCollection
	{
		// The char and short keys are widened to int before the XOR. Keys 28 and 0 give 0 and read
		// Count. Keys 29 and 0 give 1, which appends an empty row and returns its index. Any other
		// result returns 0, which a caller cannot tell apart from an empty grid or a new row at
		// index 0.
		switch ((key2 ^ key1) - 28)
		{
			case 0:
				return rows.Count;
			case 1:
				return rows.Add();
			default:
				return 0;
		}
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetRadioCheckAlign<T>(T radioButton, System.Drawing.ContentAlignment alignment, short key1, short key2) where T : System.Windows.Forms.RadioButton
	{
		radioButton.CheckAlign = alignment;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal string GetExceptionMessage<T>(T exception, int key1, char key2) where T : System.Exception
	{
		return exception.Message;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void ApplyToolStripItemText<T0, T1>(T1 item, T0 text, char key1, int key2) where T0 : class where T1 : System.Windows.Forms.ToolStripItem
	{
		// A result of 0 after subtracting 70 sets the item's Name, and 1 sets its ToolTipText. The
		// text must be a string at run time or the cast throws.
		switch ((key2 ^ key1) - 70)
		{
			case 0:
				item.Name = (string)(object)text;
				break;
			case 1:
				item.ToolTipText = (string)(object)text;
				break;
		}
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetBackgroundImageLayout<T>(T control, System.Windows.Forms.ImageLayout layout, char key1, char key2) where T : System.Windows.Forms.Control
	{
		control.BackgroundImageLayout = layout;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void ApplyGridOptions<T>(T grid, bool value, char key1, char key2) where T : System.Windows.Forms.DataGridView
	{
		// The offset 10 maps results 0 to 4 onto five different grid flags. For example, keys 14
		// and 0 give 14, minus 10 is 4, which sets ShowEditingIcon. Results outside 0 to 4 change
		// nothing.
		switch ((key1 ^ key2) - 10)
		{
			case 0:
				grid.AllowUserToResizeRows = value;
				break;
			case 1:
				grid.MultiSelect = value;
				break;
			case 2:
				grid.AllowUserToAddRows = value;
				break;
			case 3:
				grid.RowHeadersVisible = value;
				break;
			case 4:
				grid.ShowEditingIcon = value;
				break;
		}
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetControlTag<T, M>(T control, M tag, short key1, short key2) where T : System.Windows.Forms.Control
	{
		control.Tag = tag;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetGridBorderStyle<T>(T grid, System.Windows.Forms.BorderStyle style, int key1, char key2) where T : System.Windows.Forms.DataGridView
	{
		grid.BorderStyle = style;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetButtonColumnText<T0, T1>(T1 column, T0 text, char key1, char key2) where T0 : class where T1 : System.Windows.Forms.DataGridViewButtonColumn
	{
		column.Text = (string)(object)text;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal int GetAderCode<T>(T project, int key1, char key2) where T : LANTAVO.Main.CProject
	{
		// Results 0 and 1 return AderU and AderG. For any other result, key1 itself is returned as
		// the value.
		switch ((key1 ^ key2) - 46)
		{
			case 0:
				return project.AderU;
			case 1:
				return project.AderG;
			default:
				return key1;
		}
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void UpdatePoint2dCollection<T>(T points, int index, Autodesk.AutoCAD.Geometry.Point2d point, int key1, short key2) where T : Autodesk.AutoCAD.Geometry.Point2dCollection
	{
		// Case 0 inserts and shifts later points up by one. Case 1 overwrites the point already at
		// index, so that index must exist.
		switch ((key2 ^ key1) - 54)
		{
			case 0:
				points.Insert(index, point);
				break;
			case 1:
				points[index] = point;
				break;
		}
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal System.Drawing.SizeF GetRectangleSize(ref System.Drawing.RectangleF rect, int key1, int key2)
	{
		return rect.Size;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetPointCoordinates(ref System.Drawing.Point point, int value, char key1, short key2)
	{
		// The point is passed by ref because it is a struct. Setting X or Y on a copy would leave
		// the caller's point unchanged.
		switch ((key1 ^ key2) - 27)
		{
			case 0:
				point.X = value;
				break;
			case 1:
				point.Y = value;
				break;
		}
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal Autodesk.AutoCAD.DatabaseServices.DBObject GetDbObject<T>(T transaction, Autodesk.AutoCAD.DatabaseServices.ObjectId objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode openMode, char key1, int key2) where T : Autodesk.AutoCAD.DatabaseServices.Transaction
	{
		// The returned object is tied to the transaction and is only usable while that transaction
		// is open. Callers cast it to the concrete type they expect.
		return transaction.GetObject(objectId, openMode);
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetDefaultDistance<T>(T options, double value, char key1, char key2) where T : Autodesk.AutoCAD.EditorInput.PromptDistanceOptions
	{
		options.DefaultValue = value;
		// The value is offered: Enter accepts it.
		options.UseDefaultValue = true;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal void SetPromptAllowSpaces<T>(T options, bool allowSpaces, int key1, int key2) where T : Autodesk.AutoCAD.EditorInput.PromptStringOptions
	{
		options.AllowSpaces = allowSpaces;
	}

	[global::System.Security.SecuritySafeCritical()]
	static internal int FindComboItemIndex<T0, T1>(T1 comboBox, T0 text, int key1, short key2) where T0 : class where T1 : System.Windows.Forms.ComboBox
	{
		// FindString returns the index of the first item whose text starts with the given string,
		// ignoring case, or -1 when no item matches.
		return comboBox.FindString((string)(object)text);
	}
}
