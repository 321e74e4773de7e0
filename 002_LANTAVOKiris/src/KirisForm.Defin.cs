/*
 * Manages beam axis data for the beam form: it copies axis section values onto the selected beam,
 * stores and reads back the beam group record, inserts a labelled block at a picked point, and
 * imports axes from another drawing or exports them to the current one. The methods share aksList,
 * axisSettings, SelectedKiris, KIRS and GroupFilter. CreateKirGroup writes the group record and
 * EnsureKirGroup reads it back, both under the MainAxis+GroupFilter key. LoadAxesFromDatabase asks
 * BrowseForFile for a path before it opens any drawing. PromptAndInsertBlock needs a picked point
 * before InsertBlockReference is called, and it sets the block's attribute only after the insert
 * succeeds.
 */
namespace LANTAVO.Kiris
{
	using Autodesk.AutoCAD.Geometry;
	using System;
	using System.Windows.Forms;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.EditorInput;
	using Braviro.Acad;
	using LANTAVO.Main;
	
	public partial class KirisForm : Form
	{
		private bool TryLoadAxis(int index, Dir side, ref string axisName)
		{
			// A name that matches the first test string is replaced by a cached string, and the
			// method fails before any axis lookup.
			if (KirisMessages.ContainsText<string, string>(axisName, cmdKiris.DecodeString(null, '|', 660539999, 8), 290, 260)) {
				axisName = LookupCachedString(26551022, typeof(KirisForm.DimStyleSourceA), 7);
				return false;
			}
			// If either test matches, the name is swapped for another cached string before the
			// lookup, but the method goes on. The second test compares upper-cased forms of both
			// strings.
			if (KirisMessages.ContainsText<string, string>(axisName, LookupCachedString(26550685, typeof(Resources2.CharTable), 7), 670, 696)
				|| KirisMessages.ContainsText<string, string>(KirisMessages.ToUpperText<string>(axisName, 467, 'Ǐ'), fBar.ToUpperText<string>(LookupCachedString(26552970, typeof(KirisForm.ColumnTexts), 1), 962, 920), 156, 186)) {
				axisName = LookupCachedString(26552969, typeof(KirisForm), 2);
			}
			// The axis is looked up in aksList under the selected beam's main axis. A missing
			// entry, or one that is not a CAks, shows a warning, resets the name and returns
			// false, leaving SelectedKiris unchanged.
			XdBase aks = Utils.getAks(aksList, SelectedKiris.MainAxis, axisName);
			if (!(aks is CAks)) {
				KirisHelper.ShowMessageBox<string, string>(LookupCachedString(26552510, typeof(fEtriye), 3), cmdKiris.DecodeString(null, '\u0082', 660540270, 5), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 530, 587);
				axisName = LookupCachedString(26551022, typeof(KirisForm.DimStyleSourceA), 7);
				return false;
			}
			CAks record = (CAks)aks;
			// Only Dir.Left fills the left-side fields; any other Dir value fills the right-side
			// ones. The axis's S1A/S2A values land in the beam's S1B/S2B fields.
			if (side == Dir.Left) {
				SelectedKiris.S2UL = record.S2U;
				SelectedKiris.S1UL = record.S1U;
				SelectedKiris.S2BL = record.S2A;
				SelectedKiris.S1BL = record.S1A;
			} else {
				SelectedKiris.S2UR = record.S2U;
				SelectedKiris.S1UR = record.S1U;
				SelectedKiris.S2BR = record.S2A;
				SelectedKiris.S1BR = record.S1A;
			}
			return true;
		}

		/// <summary>
		/// The tests run in order and the first match wins. The fourth test and the fall-through
		/// both give NoDef, so any text that matches none of the first three maps to NoDef.
		/// </summary>
		private OturmaTipi ParseSeatType(string text)
		{
			if (KirisMessages.ContainsText<string, string>(text, LookupCachedString(26551156, typeof(fCopyMainAxis), 7), 917, 947))
				return OturmaTipi.Left;
			if (KirisMessages.ContainsText<string, string>(text, LookupCachedString(26550483, typeof(KirisForm.Selectors), 0), 701, 667))
				return OturmaTipi.Right;
			if (KirisMessages.ContainsText<string, string>(text, LookupCachedString(26550491, typeof(KirisForm.AxisNameMatcher), 2), 429, 395))
				return OturmaTipi.Middle;
			if (KirisMessages.ContainsText<string, string>(text, LookupCachedString(26550471, typeof(Resources2.CharTable), 0), 950, 912))
				return OturmaTipi.NoDef;
			return OturmaTipi.NoDef;
		}

		/// <summary>
		/// Creates the group only once, keeping its MainAxis and Grup; later calls only refresh B,
		/// H and Elev before the record is stored again under the MainAxis+GroupFilter key.
		/// </summary>
		private void CreateKirGroup()
		{
			if (axisSettings.KirGroup == null) {
				axisSettings.KirGroup = new CKirGrp();
				axisSettings.KirGroup.MainAxis = axisSettings.MainAxis;
				axisSettings.KirGroup.Grup = GroupFilter;
			}
			axisSettings.KirGroup.B = SelectedKiris.b;
			axisSettings.KirGroup.H = SelectedKiris.h;
			axisSettings.KirGroup.Elev = SelectedKiris.Elev;
			// The key uses the current GroupFilter, whereas Grup keeps the value it was given when
			// the record was first created.
			string key = fCopyMainAxis.JoinText<string, string>(axisSettings.MainAxis, GroupFilter, 726, 764) as string;
			axisSettings.KirGroup.setDicListElem(cmdKiris.GetDatabase(466, 'ǚ'), cmdKiris.DecodeString(null, '\u0088', 660537992, 4), LookupCachedString(26552986, typeof(KirisHelper.Keys), 4), key);
		}

		private void EnsureKirGroup()
		{
			string key = fCopyMainAxis.JoinText<string, string>(axisSettings.MainAxis, GroupFilter, 335, 357) as string;
			// Reads the group back under the same MainAxis+GroupFilter key that CreateKirGroup
			// writes, then refreshes the details view from it.
			axisSettings.KirGroup = (CKirGrp)KirisMessages.GetDictionaryElement<string, Database, string, string, string>(cmdKiris.GetDatabase(389, 'ƍ'), cmdKiris.DecodeString(null, 's', 660537999, 3), LookupCachedString(26552990, typeof(KirisForm.AksClosure), 0), key, fEtriye.GetAssemblyName('Ș', 610), 41, 'b');
			// If the stored element is null, KirGroup becomes null, and the next CreateKirGroup
			// call builds a new record. A stored element of another type makes the cast throw
			// InvalidCastException.
			RefreshDetails();
		}

		/// <summary>
		/// The block is read from the support path into the current drawing and placed with zero
		/// rotation. blockId is assigned only after a successful insert, so on failure the caller's
		/// value is left unchanged.
		/// </summary>
		private bool InsertBlockReference(string blockName, Point3d position, ref ObjectId blockId)
		{
			Database database = KirisMessages.GetCurrentDatabase('m', 92);
			Block block = new Block(database, ProjectGlobals.SUPTPATH, blockName);
			block.UVAL = UnitsValue.Undefined;
			if (!fEtriye.PrepareBlock<Block>(block, 'Ì', 'Ð'))
				return false;
			cmdKiris.SetInsertAngle<Block>(block, 0d, 612, 'ɽ');
			cmdKiris.SetInsertPoint<Block>(block, position, 354, 'Ũ');
			if (!block.insert())
				return false;
			blockId = block.IdRef;
			return true;
		}

		private bool PromptAndInsertBlock(string label)
		{
			Editor editor = GetActiveEditor('î', 228);
			PromptPointOptions options = new PromptPointOptions(LookupCachedString(26552543, typeof(KirisHelper), 5));
			PromptPointResult result = LabelSourceBase.PromptForPoint<PromptPointOptions, Editor>(editor, options, 258, 369) as PromptPointResult;
			// Cancelling or any other non-OK prompt status returns false before anything is
			// inserted.
			if (PointListHelper.GetStatus<PromptResult>(result, 969, 'Ψ') != PromptStatus.OK)
				return false;
			ObjectId blockId = default(ObjectId);
			if (!InsertBlockReference(LookupCachedString(26552558, typeof(KirisHelper), 6), fCopyMainAxis.GetPromptPoint<PromptPointResult>(result, 'î', 219), ref blockId))
				return false;
			// The attribute is written only when the block insert has succeeded, using the id
			// returned through blockId.
			Block.modifyAttrib(blockId, LookupCachedString(26553018, typeof(KirisForm.KeyNameMatcher), 1), label, false);
			return true;
		}

		private bool BrowseForFile(ref string fileName)
		{
			// The dialog allows a single file, starts on the first filter and restores the working
			// directory after it closes.
			OpenFileDialog dialog = new OpenFileDialog();
			fEtriye.SetFileFilter<string, FileDialog>(dialog, cmdKiris.DecodeString(null, '·', 660539370, 7), 748, 710);
			fCopyMainAxis.SetMultiselect<OpenFileDialog>(dialog, false, '̤', 887);
			BeamPrompts.SetFilterIndex<FileDialog>(dialog, 1, 672, '˞');
			fEtriye.SetRestoreDirectory<FileDialog>(dialog, true, 187, 191);
			DialogResult result = DialogResult.Cancel;
			try {
				result = fCopyMainAxis.ShowCommonDialog<IWin32Window, CommonDialog>(dialog, this, 240, '\u0098');
			} catch (Exception ex) {
				StringTables.ShowMessage<string>(ControlHelpers.GetExceptionMessage<Exception>(ex, 467, 'ǧ'), 866, 783);
			}
			if (result != DialogResult.OK) {
				fileName = LookupCachedString(26551019, typeof(KirisForm.DimStyleSourceA), 2);
				return false;
			}
			fileName = dialog.FileName;
			return true;
		}

		private bool LoadAxesFromDatabase()
		{
			// This initial value is always overwritten by BrowseForFile, on success and on failure
			// alike.
			string fileName = LookupCachedString(26551020, typeof(KirisForm.ElevationFontKey), 5);
			Database database = null;
			if (!BrowseForFile(ref fileName))
				return false;
			try {
				// The database is created without a default drawing and without a document, so it
				// only holds what ReadDwgFile2 loads into it.
				database = new Database(false, true);
				cmdKiris.ReadDwgFile2<string, string, Database>(database, fileName, FileOpenMode.OpenForReadAndAllShare, true, LookupCachedString(26551009, typeof(KirisForm.KirisFilter), 8), 508, 497);
			} catch (Autodesk.AutoCAD.Runtime.Exception ex) {
				KirisMessages.DisposeWrapper<Autodesk.AutoCAD.Runtime.DisposableWrapper>(database, 858, 782);
				database = null;
				StringTables.ShowMessage<string>(ControlHelpers.GetExceptionMessage<Exception>(ex, 5, '1'), 34, 79);
			}
			if (database == null)
				return false;
			// Axes are read into aksList first, because the main axis list is derived from that
			// list.
			Utils.dicGetAkses(database, aksList);
			Utils.getMainAxisList(aksList, axisSettings.MainAxes);
			database.Dispose();
			return true;
		}

		internal bool ExportAksToDatabase()
		{
			Database database = KirisMessages.GetCurrentDatabase('ƺ', 395);
			for (int i = 0; i < aksList.Count; i++) {
				XdBase aks = aksList[i];
				// Each axis is stored under its list position as a string key: with three axes,
				// the keys are "0", "1" and "2".
				DbReacKir.SetDictionaryListElement<string, XdBase, Database, string, string>(aks, database, cmdKiris.DecodeString(null, 'j', 660537992, 4), cmdKiris.DecodeString(null, 'A', 660539339, 6), i.ToString(), 781, 875);
			}
			return true;
		}

		private void UpdateKirisFromAks(string axisName, CAks aks)
		{
			for (int i = 0; i < KIRS.Count; i++) {
				CKiris kiris = KIRS[i];
				// A beam whose left and right axis names both match is updated on both sides. Each
				// matched side also takes the axis's current Name.
				if (KirisMessages.ContainsText<string, string>(kiris.AksL, axisName, 600, 638)) {
					kiris.S1UL = aks.S1U;
					kiris.S2UL = aks.S2U;
					kiris.S1BL = aks.S1A;
					kiris.S2BL = aks.S2A;
					kiris.AksL = aks.Name;
				}
				if (KirisMessages.ContainsText<string, string>(kiris.AksR, axisName, 569, 543)) {
					kiris.S1UR = aks.S1U;
					kiris.S2UR = aks.S2U;
					kiris.S1BR = aks.S1A;
					kiris.S2BR = aks.S2A;
					kiris.AksR = aks.Name;
				}
			}
			ObjectId aksId = ControlHelpers.GetEmptyObjectId('ȇ', 539);
			// If no axis entity id is found for the name, the method returns after the beam
			// updates. In that case no xdata is appended.
			if (!fBar.GetXdAksId<string>(axisName, ref aksId, 437, 389))
				return;
			// The appended value is the name of axisSettings.CurrentAks, not of the aks argument.
			XData.appendXData(aksId, cmdKiris.DecodeString(null, '!', 660537660, 6), axisSettings.CurrentAks.Name);
		}

		private void MoveAksUp()
		{
			int index = Utils.getAksIndex(aksList, axisSettings.MainAxis, axisSettings.AksIndex);
			if (index < 0)
				return;
			CAks aks = aksList[index];
			// If the selected axis has Index 3, the neighbour with Index 2 gets 3 and the selected
			// one gets 2. At the first position the neighbour lookup is negative, so nothing
			// changes.
			int previous = Utils.getAksIndex(aksList, aks.MainAxis, aks.Index - 1);
			if (previous < 0)
				return;
			aksList[previous].Index++;
			aks.Index--;
			RefreshAksTable();
		}

		private void MoveAksDown()
		{
			int index = Utils.getAksIndex(aksList, axisSettings.MainAxis, axisSettings.AksIndex);
			if (index < 0)
				return;
			CAks aks = aksList[index];
			// This mirrors MoveAksUp: with Index 3 selected, the axis at Index 4 moves to 3 and
			// the selected one to 4. The table is refreshed only after both indexes change.
			int next = Utils.getAksIndex(aksList, axisSettings.MainAxis, aks.Index + 1);
			if (next < 0)
				return;
			aksList[next].Index--;
			aks.Index++;
			RefreshAksTable();
		}
	}
}
