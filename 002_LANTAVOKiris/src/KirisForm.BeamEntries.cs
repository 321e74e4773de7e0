/*
 * Creates and copies beam entries held in KIRS. CopyDestinations shows a copy dialog and, for each
 * destination chosen, calls TryAddAxis and then ApplyMainAxis, which duplicates every entry of the
 * source axis onto that destination. It then makes the last destination the current axis.
 * AddKirisEntry checks the new name, builds an entry from the current project's settings, fills
 * its size and elevation from a grid row or from EditedItem, and appends it to KIRS.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANTAVO.Main;
namespace LANTAVO.Kiris
{
	public partial class KirisForm : Form
	{
		/// <summary>
		/// Each copy gets the destination axis and a name formatted from the destination axis and
		/// the original name. For example, two entries on the source axis add two new entries.
		/// </summary>
		private bool ApplyMainAxis(string sourceAxis, string destinationAxis)
		{
			// ToList takes a snapshot of the matches before the loop adds copies to KIRS, so the
			// Where query is not enumerated while KIRS changes.
			var matches = KIRS.Where((CKiris p) => p.MainAxis == sourceAxis).ToList();
			if (matches is List<CKiris>)
			{
				foreach (var current in matches)
				{
					var copy = (CKiris)KirisHelper.CloneKiris<CKiris>(current, 926, 1017);
					copy.MainAxis = destinationAxis;
					copy.Name = DicHelpers.FormatText<object, string, object>(cmdKiris.DecodeString(null, 'û', 660537373, 0), destinationAxis, current.Name, 872, 828);
					KIRS.Add(copy);
				}
				return true;
			}
			return false;
		}

		private bool CopyDestinations()
		{
			// When the current main axis contains the given text, the method returns without
			// showing the dialog.
			if (KirisMessages.ContainsText<string, string>(axisSettings.MainAxis, cmdKiris.DecodeString(null, 'P', 660537367, 0), 710, 737))
			{
				return false;
			}
			var destinations = new List<string>();
			var copyForm = new fCopyMainAxis();
			copyForm.SOURCE = axisSettings.MainAxis;
			copyForm.MAINS = axisSettings.MainAxes;
			copyForm.AKSS = aksList;
			// The dialog fills this list with the chosen axes, and the code after it reads them
			// back through copyForm.DESTS.
			copyForm.DESTS = destinations;
			DialogResult dialogResult = fBar.ShowDialogResult<Form>(copyForm, 578, 630);
			// Any result other than Yes leaves all entries unchanged.
			if (dialogResult != DialogResult.Yes)
			{
				return false;
			}
			foreach (var current in copyForm.DESTS)
			{
				// The axis is added before any entries are copied onto it.
				TryAddAxis(copyForm.SOURCE, current);
				ApplyMainAxis(copyForm.SOURCE, current);
			}
			// DESTS must hold at least one name here, since Last() throws on an empty list.
			AddPath(copyForm.DESTS.Last());
			var lastDestination = copyForm.DESTS.Last();
			BeamPrompts.SetControlText<Control, string>(axisComboBox2, lastDestination, 517, 'ɍ');
			// The combo box and the settings both switch to the last chosen destination.
			axisSettings.MainAxis = lastDestination;
			return true;
		}

		private bool AddKirisEntry(string name, int rowIndex)
		{
			if (ControlHelpers.FindAnyCharIndex<string>(name, BeamPrompts.ConvertToCharArray<string>(LookupCachedString(26550580, typeof(AxisNameMatcher), 5), 881, 874), 526, 513) >= 0)
			{
				KirisHelper.ShowMessageBox<string, string>(cmdKiris.DecodeString(null, 'ö', 660539804, 1), cmdKiris.DecodeString(null, 'Ü', 660540267, 0), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 421, 508);
				return false;
			}
			// Names must be unique across all of KIRS, not only within the current axis.
			if (KIRS.Count((CKiris p) => p.Name == name) > 0)
			{
				KirisHelper.ShowMessageBox<string, string>(cmdKiris.DecodeString(null, '\u000b', 660537566, 2), cmdKiris.DecodeString(null, '\\', 660540264, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 561, 616);
				return false;
			}
			SelectedKiris = new CKiris();
			SelectedKiris.Name = name;
			SelectedKiris.MainAxis = axisSettings.MainAxis;
			SelectedKiris.Grup = GroupFilter;
			NameFilter = name;
			SelectedKiris.EtrDia1 = ProjectGlobals.CurrentProject.EtrDia1;
			SelectedKiris.cirDia = ProjectGlobals.CurrentProject.cirDia;
			SelectedKiris.EtrBos = fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 251, '\u0085');
			SelectedKiris.DblEtrWd = ProjectGlobals.CurrentProject.DblEtrWd;
			SelectedKiris.TrpEtrWd = ProjectGlobals.CurrentProject.TrpEtrWd;
			SelectedKiris.DblEtrType = ProjectGlobals.CurrentProject.DblEtrType;
			SelectedKiris.use2h4Lc = ProjectGlobals.CurrentProject.use2h4Lc;
			SelectedKiris.EtrAra1 = fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 188, 'Ã');
			SelectedKiris.EtrAra2 = fBar.GetEtrAra2<CProject>(ProjectGlobals.CurrentProject, 257, 'Ļ');
			SelectedKiris.useCirH = ProjectGlobals.CurrentProject.useCirH;
			SelectedKiris.useCirV = ProjectGlobals.CurrentProject.useCirV;
			SelectedKiris.EtrAra2Min = ProjectGlobals.CurrentProject.EtrAra2Min;
			// A positive rowIndex is one-based, so rowIndex 3 reads grid row 2. Otherwise the
			// values come from EditedItem, but only if ValidateInputs passes. If it fails, Elev, b
			// and h stay as new CKiris() left them.
			if (rowIndex > 0)
			{
				// The elevation cell holds the level as the form writes it ("±0.00"), read as ValidateAndSaveRow reads it.
				SelectedKiris.Elev = Braviro.Acad.XStr.getNumeric(fCopyMainAxis.ToStringOrNull(BeamPrompts.GetCellValue<DataGridViewCell>(GetGridCell<DataGridView, string>(axisSettings.Grid, cmdKiris.DecodeString(null, '£', 660541144, 4), rowIndex - 1, 950, 909), 914, 1001), 527, 539));
				SelectedKiris.BenzerAdet = EditedItem.BenzerAdet;
				SelectedKiris.b = LayProp.ParseDouble<object>(BeamPrompts.GetCellValue<DataGridViewCell>(GetGridCell<DataGridView, string>(axisSettings.Grid, cmdKiris.DecodeString(null, '#', 660539738, 4), rowIndex - 1, 107, 80), 902, 1021), 1001, 911);
				SelectedKiris.h = LayProp.ParseDouble<object>(BeamPrompts.GetCellValue<DataGridViewCell>(GetGridCell<DataGridView, string>(axisSettings.Grid, LookupCachedString(26550642, typeof(AxisNameChecker), 0), rowIndex - 1, 774, 829), 285, 358), 530, 628);
			}
			else if (ValidateInputs())
			{
				SelectedKiris.Elev = EditedItem.Elev;
				SelectedKiris.b = EditedItem.b;
				SelectedKiris.h = EditedItem.h;
				SelectedKiris.BenzerAdet = EditedItem.BenzerAdet;
			}
			// The count is forced to at least 1 on both the edited item and the new entry, so 0
			// becomes 1.
			if (SelectedKiris.BenzerAdet < 1)
			{
				EditedItem.BenzerAdet = 1;
				SelectedKiris.BenzerAdet = 1;
			}
			valueTextBox2.Text = LookupCachedString(26552420, typeof(fBar), 3);
			// The group is created and NewRow is cleared before the entry joins KIRS.
			CreateKirGroup();
			axisSettings.NewRow = false;
			KIRS.Add(SelectedKiris);
			return true;
		}
	}
}
