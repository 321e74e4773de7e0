/*
 * Thin static wrappers around AutoCAD editor, database, transaction and prompt calls, WinForms
 * dialogs, and the Braviro, LANTAVO and Utils rebar helpers. Every wrapper takes two trailing key
 * arguments. Most ignore them and simply forward the call. A few XOR the two keys and subtract a
 * constant to choose which property to set or which helper to call; a key pair matching no case
 * falls through to a default call or does nothing. The nested classes only group the wrappers and
 * share no state; MenuContext alone holds data.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

internal sealed class MetrajCommandHelpers
{
	internal static void DisposeContextMenu(Autodesk.AutoCAD.Windows.ContextMenuExtension menu, int keyA, int keyB)
	{
		// Disposes the context menu extension; the caller must not use the menu afterwards.
		menu.Dispose();
	}

	internal static int AddMenuItem(Autodesk.AutoCAD.Windows.MenuItemCollection items, Autodesk.AutoCAD.Windows.MenuItem item, short keyA, short keyB)
	{
		// Returns the value of MenuItemCollection.Add unchanged.
		return items.Add(item);
	}

	internal static Database GetDatabase(short keyA, short keyB)
	{
		return Braviro.Acad.Dbase.Database;
	}

	internal static void WriteEditorMessage(Editor editor, string message, int keyA, short keyB)
	{
		editor.WriteMessage(message);
	}

	internal static bool ReadBalon(ObjectId id, ref Braviro.Rebar.Balon balon, bool flag, int keyA, short keyB)
	{
		return Utils.balFromBalon(id, ref balon, flag);
	}

	internal static void SetInclBom(Braviro.Rebar.Balon balon, bool value, char keyA, char keyB)
	{
		balon.InclBom = value;
	}

	internal static PromptResult DragJig(Editor editor, Jig jig, short keyA, char keyB)
	{
		return editor.Drag(jig);
	}

	internal static bool SelectBalon(string message, ref ObjectId id, int keyA, int keyB)
	{
		return Utils.selBalon(message, ref id);
	}

	internal static SelectionSet GetSelectionSet(PromptSelectionResult result, short keyA, short keyB)
	{
		return result.Value;
	}

	internal static void SetBalonLayers(Braviro.Rebar.Balon balon, string value, char keyA, short keyB)
	{
		// The key XOR minus 97 picks the balloon property: 0 is PozType, 1 PozBalLay, 2 PozNumLay,
		// 3 PozTxtLay. For example, keyA 'c' (99) with keyB 1 gives 98, then 1, so PozBalLay is
		// set. Any other result leaves the balloon unchanged.
		switch ((keyA ^ keyB) - 97)
		{
			case 0:
				balon.PozType = value;
				break;
			case 1:
				balon.PozBalLay = value;
				break;
			case 2:
				balon.PozNumLay = value;
				break;
			case 3:
				balon.PozTxtLay = value;
				break;
		}
	}

	internal static string GetExceptionMessage(System.Exception ex, short keyA, int keyB)
	{
		return ex.Message;
	}

	internal static bool IsSameString(string first, string second, short keyA, int keyB)
	{
		// Uses the string equality operator, so the comparison is ordinal and case-sensitive, and
		// two null strings are equal.
		return first == second;
	}

	internal static double GetDwgLength(string text, double defaultValue, char keyA, int keyB)
	{
		return Utils.dwgGetLength(text, defaultValue);
	}

	internal static void SetRestoreDirectory(System.Windows.Forms.FileDialog dialog, bool value, short keyA, int keyB)
	{
		dialog.RestoreDirectory = value;
	}

	internal static PromptIntegerResult GetIntegerInput(Editor editor, PromptIntegerOptions options, char keyA, int keyB)
	{
		return editor.GetInteger(options);
	}

	internal sealed class AcadOperations
	{
		internal static System.Globalization.CultureInfo GetCurrentCulture(short keyA, int keyB)
		{
			return System.Globalization.CultureInfo.CurrentCulture;
		}

		internal static Transaction StartTransaction2(TransactionManager manager, int keyA, char keyB)
		{
			// The caller owns the returned transaction and must commit or dispose it; objects read
			// through GetDbObject are valid only while it is open.
			return manager.StartTransaction();
		}

		internal static DBObject GetDbObject(Transaction transaction, ObjectId id, OpenMode mode, char keyA, short keyB)
		{
			// Passing OpenMode.ForWrite opens the object for writing inside the given transaction.
			return transaction.GetObject(id, mode);
		}

		internal static bool IsSameWrapper(DisposableWrapper first, DisposableWrapper second, int keyA, char keyB)
		{
			return first != second;
		}

		internal static PromptSelectionResult SelectImpliedSet(Editor editor, int keyA, int keyB)
		{
			return editor.SelectImplied();
		}

		internal static void SetBalonSize(Braviro.Rebar.Balon balon, double value, short keyA, int keyB)
		{
			// The key XOR minus 100 picks the size property: 0 sets BalonRadius and 1 sets
			// PozTxtHt. For example, keyB 101 with keyA 0 gives 1, so the text height is set. Any
			// other result sets nothing.
			switch ((keyB ^ keyA) - 100)
			{
				case 0:
					balon.BalonRadius = value;
					break;
				case 1:
					balon.PozTxtHt = value;
					break;
			}
		}

		internal static int GetSelectionCount(SelectionSet selection, char keyA, char keyB)
		{
			return selection.Count;
		}

		internal static void SetAppendKeywords(PromptOptions options, bool value, short keyA, char keyB)
		{
			options.AppendKeywordsToMessage = value;
		}

		internal static System.Windows.Forms.DialogResult ShowModalForm(System.Windows.Forms.Form form, short keyA, short keyB)
		{
			// Goes through AutoCAD's Application.ShowModalDialog, so the form opens modal within
			// the AutoCAD session.
			return Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(form);
		}

		internal static bool ResolveDmr(ObjectId id, ref LANTAVO.Main.CDemir demir, int keyA, int keyB)
		{
			return Utils.dmrFromDonati(id, ref demir);
		}

		internal static void AssignProject(LANTAVO.Main.fProject form, LANTAVO.Main.CProject project, char keyA, int keyB)
		{
			form.Project = project;
		}

		internal static System.Windows.Forms.DialogResult ShowCommonDialog(System.Windows.Forms.CommonDialog dialog, char keyA, char keyB)
		{
			// Calls ShowDialog on the dialog directly, without going through AutoCAD's
			// Application.
			return dialog.ShowDialog();
		}

		internal sealed class StringTableReader
		{
			/// <summary>
			/// Decoder whose table is not in the tree. Returns a stable token "$n" with n = id ^ key
			/// (the entry index); the third argument is never read.
			/// </summary>
			internal static string GetCachedString(int key, int id, object unused)
			{
				// For example, key 9 and id 12 give 12 ^ 9 = 5, so the result is "$5".
				return "$" + (id ^ key);
			}

			internal static Autodesk.AutoCAD.Windows.MenuItemCollection GetMenuItems(Autodesk.AutoCAD.Windows.Menu menu, int keyA, char keyB)
			{
				return menu.MenuItems;
			}

			internal static System.Windows.Forms.DialogResult ShowMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, char keyA, int keyB)
			{
				return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
			}

			internal static int GetAcadVersion(short keyA, int keyB)
			{
				// Only a key XOR of 20 reaches Poz.getLast. For example, keyB 22 with keyA 2 gives
				// 22 ^ 2 = 20, and 20 - 19 = 1. Every other pair returns Dbase.AcadVer.
				if ((keyB ^ keyA) - 19 == 1)
					return LANTAVO.Main.Poz.getLast();
				return Braviro.Acad.Dbase.AcadVer();
			}

			internal static PromptStatus GetPromptStatus(PromptResult result, short keyA, short keyB)
			{
				return result.Status;
			}

			internal static double GetCurrentUnitValue(Braviro.Acad.XUnits units, int keyA, short keyB)
			{
				return units.CurrentValue;
			}

			internal static LANTAVO.Main.TableType GetMetTable(LANTAVO.Main.CProject project, int keyA, int keyB)
			{
				return project.MetTablo;
			}

			internal static string FormatString(string format, object arg0, object arg1, int keyA, char keyB)
			{
				// string.Format throws FormatException if the format string refers to a
				// placeholder index above 1.
				return string.Format(format, arg0, arg1);
			}

			internal static int GetAvailableSoftPointerIndex(ObjectId id, short keyA, short keyB)
			{
				// A key XOR of 56 selects the Utils.dntGetAvailableSoftPointerIndex lookup. Every
				// other pair selects Utils.balGetAvailableSoftPointerIndex.
				if ((keyB ^ keyA) - 55 == 1)
					return Utils.dntGetAvailableSoftPointerIndex(id);
				return Utils.balGetAvailableSoftPointerIndex(id);
			}

			internal static Point3d GetOriginPoint(int keyA, short keyB)
			{
				return Point3d.Origin;
			}

			internal static void SetEntityLayer(Entity entity, string layer, short keyA, char keyB)
			{
				entity.Layer = layer;
			}

			internal static ObjectId[] GetSelectedObjectIds(SelectionSet selection, int keyA, short keyB)
			{
				// GetObjectIds returns the selection's ids as an array, so the caller can loop
				// over them without holding the SelectionSet.
				return selection.GetObjectIds();
			}

			internal static Database GetDocumentDatabase(Autodesk.AutoCAD.ApplicationServices.Document document, short keyA, short keyB)
			{
				return document.Database;
			}

			internal static KeywordCollection GetKeywords(PromptOptions options, char keyA, int keyB)
			{
				return options.Keywords;
			}

			internal static void ClearKeywords(KeywordCollection keywords, int keyA, char keyB)
			{
				keywords.Clear();
			}

			internal static string FormatMessage(string format, object arg, char keyA, int keyB)
			{
				return string.Format(format, arg);
			}

			internal static string GetClassName(RXClass rxClass, short keyA, int keyB)
			{
				return rxClass.Name;
			}

			internal static RXClass GetClassFromType(System.Type type, int keyA, short keyB)
			{
				return RXObject.GetClass(type);
			}

			internal static void SetFilterIndex(System.Windows.Forms.FileDialog dialog, int index, char keyA, short keyB)
			{
				dialog.FilterIndex = index;
			}
		}

		internal sealed class EditorHelpers
		{
			internal static Editor GetEditor(char keyA, char keyB)
			{
				// A key XOR of 82 returns Dbase.GetCurEditor. For example, keyA 'R' (82) with keyB
				// '\0' qualifies. Every other pair returns the Dbase.Editor property.
				if ((keyA ^ keyB) - 81 == 1)
					return Braviro.Acad.Dbase.GetCurEditor();
				return Braviro.Acad.Dbase.Editor;
			}

			internal static void ChangeLanguage(string language, char keyA, int keyB)
			{
				LANTAVO.MetCmds.MetrajTexts.ChangeLanguage(language);
			}

			internal static void SetAsCmValue(Braviro.Acad.XUnits units, double value, char keyA, char keyB)
			{
				units.AsCm = value;
			}

			internal static string ConcatStrings(string first, string second, string third, int keyA, char keyB)
			{
				return string.Concat(first, second, third);
			}

			internal static PromptStatus GetSelectionStatus(PromptSelectionResult result, char keyA, short keyB)
			{
				return result.Status;
			}

			internal static bool CheckDatabaseProject(Database database, int keyA, int keyB)
			{
				// A key XOR of 57 calls Utils.dicGetProject on the database. Every other pair
				// calls Utils.importStyleDwg, so the two paths run different helpers on the same
				// database.
				if ((keyB ^ keyA) - 56 == 1)
					return Utils.dicGetProject(database);
				return Utils.importStyleDwg(database);
			}

			internal static void UndoTransaction(LANTAVO.Main.DocReac reactor, char keyA, int keyB)
			{
				reactor.Undo();
			}

			internal static void SetAllowArbitraryInput(PromptCornerOptions options, bool value, short keyA, short keyB)
			{
				// With AllowArbitraryInput on, the corner prompt can return text typed by the user
				// instead of a point.
				options.AllowArbitraryInput = value;
			}

			internal static void AddKeyword(KeywordCollection keywords, string keyword, short keyA, char keyB)
			{
				// Adds the keyword to the collection that the prompt options expose. The keyword
				// is shown in the prompt message only if AppendKeywordsToMessage is set.
				keywords.Add(keyword);
			}

			internal static PromptPointResult GetPointInput(Editor editor, PromptPointOptions options, short keyA, int keyB)
			{
				return editor.GetPoint(options);
			}

			internal static string GetUntpfString(int keyA, int keyB)
			{
				// Returns the shared ProjectGlobals.UnitShortName value; both keys are ignored.
				return LANTAVO.Main.ProjectGlobals.UnitShortName;
			}

			/// <summary>
			/// Pairs a context menu extension with the object id it acts on. Nothing here fills
			/// either field; the parameterless constructor leaves Context null and TargetId as the
			/// default, null ObjectId.
			/// </summary>
			internal sealed class MenuContext
			{
				internal Autodesk.AutoCAD.Windows.ContextMenuExtension Context;
				internal ObjectId TargetId;

				internal MenuContext()
				{
				}
			}
		}
	}
}
