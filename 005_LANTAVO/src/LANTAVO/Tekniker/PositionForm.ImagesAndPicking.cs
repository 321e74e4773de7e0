/*
 * Prepares the form's images, fills a combo box from the project-wide diameter table, and copies
 * data from a picked AutoCAD entity into the form's text boxes. InitializeImages makes each
 * control image's background colour transparent, using the colour at its top-left corner. It then
 * hides the eight preview image controls. IsValidSelection fills an ObjectId through
 * Utils.PickEntityOfTypes, and the three loaders read from such an id. Those loaders write into
 * one shared set of eight text boxes in a fixed order (AtBox, BtBox, ScaleTextBox,
 * NoteCodeTextBox, EtBox, NoteValueTextBox, GtBox, HtBox), so each one overwrites what an earlier
 * call left.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using LANTAVO.Main;
using BalloonLayout;

namespace LANTAVO.Tekniker
{
	public partial class PositionForm : System.Windows.Forms.Form
	{
		private void InitializeImages()
		{
			// Each pair of calls fetches a control's bitmap and passes it to
			// ShapeDrawer.SetTransparentColor with the colour cmdMetraj.GetPixelAt returns for
			// coordinates 0,0, so the corner colour is what gets keyed out.
			Bitmap im = (Bitmap)ShapeDrawer.GetPictureImage<PictureBox>(ControlGroup.ScalePreview, 859, 812);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'Ë', '\u0082'), 331, 300);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(AlignCheck, 'ʤ', 647);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'R', '\u001B'), 441, 478);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ShowTotalCheck, '£', 128);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, '\u035D', '\u0314'), 594, 565);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.ImageSix, 'ˡ', 706);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ȼ', 'ɵ'), 814, 841);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.ImageFive, '\u031E', 829);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'Ǚ', 'Ɛ'), 918, 1009);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(PreviewBoxB, '\u008A', 169);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ɢ', 'ȫ'), 165, 194);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.ImageFour, 'ɾ', 605);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, '\u008D', 'Ä'), 213, 178);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(PreviewBoxA, '\u0305', 806);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ʮ', '˧'), 708, 675);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.ImageThree, 'Ǯ', 461);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, '˻', 'ʲ'), 568, 607);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.ImageTwo, 'ʽ', 670);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, '\u008A', 'Ã'), 600, 575);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.ImageOne, 'ʍ', 686);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ǳ', 'ƺ'), 880, 791);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.StylePreview, 'ϙ', 1018);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ʥ', 'ˬ'), 504, 415);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ExitButton, '0', 19);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ȥ', 'ɬ'), 1, 102);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(GapButton, 'Ϊ', 905);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ö', '¿'), 66, 37);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(pickButton, '÷', 212);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ϓ', 'Κ'), 760, 671);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(ControlGroup.NoteClearButton, 'y', 90);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, 'ά', 'ϥ'), 1020, 923);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(zoomButton, 'Δ', 951);
			ShapeDrawer.SetTransparentColor<Bitmap>(im, cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, '\u0382', 'ϋ'), 663, 752);

			im = (Bitmap)fDemirSec.GetControlImage<Control>(clearButton, 'ϼ', 991);
			// This is the only fetched image made transparent directly through
			// Bitmap.MakeTransparent rather than through ShapeDrawer.
			im.MakeTransparent(cmdMetraj.GetPixelAt<Bitmap>(im, 0, 0, '\u031F', '\u0356'));

			// BackgroundImage is cast, not copied, so MakeTransparent changes the bitmap the
			// button itself draws; a BackgroundImage that is not a Bitmap throws on the cast, and
			// a null one throws at MakeTransparent.
			Bitmap back = (Bitmap)ControlGroup.ScaleCancelButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));

			back = (Bitmap)logoPanel.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));
			back = (Bitmap)ControlGroup.NoteCancelButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));

			back = (Bitmap)ApplyButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));
			back = (Bitmap)ControlGroup.NoteOkButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));

			back = (Bitmap)previewButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));
			back = (Bitmap)ControlGroup.NoteButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));

			back = (Bitmap)ResetButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));
			back = (Bitmap)ControlGroup.ScaleApplyButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));

			back = (Bitmap)ControlGroup.ScaleResetButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));

			back = (Bitmap)BrowseButton.BackgroundImage;
			back.MakeTransparent(back.GetPixel(0, 0));

			// The previews are hidden only after their bitmaps have been processed, so they start
			// invisible but already have transparent backgrounds.
			ControlGroup.ImageSix.Visible = false;
			ControlGroup.ImageFive.Visible = false;
			PreviewBoxB.Visible = false;
			ControlGroup.ImageFour.Visible = false;
			PreviewBoxA.Visible = false;
			ControlGroup.ImageThree.Visible = false;
			ControlGroup.ImageTwo.Visible = false;
			ControlGroup.ImageOne.Visible = false;
		}
		private void FillComboFromDictionary()
		{
			// Clearing first keeps repeated calls from adding duplicate entries.
			fDemirSec.GetComboItems<ComboBox>(ControlGroup.StyleComboBox, 'ι', '϶').Clear();
			// Only the integer keys become combo items, as text such as "12"; the double values
			// are not used here, and items follow the dictionary's enumeration order.
			foreach (KeyValuePair<int, double> kvp in ProjectGlobals.DDIAS)
			{
				string key = kvp.Key.ToString();
				fDemirSec.GetComboItems<ComboBox>(ControlGroup.StyleComboBox, 'ô', '»').Add(key);
			}
		}
		/// <summary>
		/// s is passed by reference because Utils.PickEntityOfTypes takes it by reference, so any
		/// change it makes reaches the caller.
		/// </summary>
		private bool IsValidSelection(ref ObjectId s)
		{
			// The picker's boolean is passed straight through; s keeps whatever the picker wrote
			// into it, whichever result it gives.
			if (Utils.PickEntityOfTypes(ref s))
				return true;
			return false;
		}
		private bool LoadEntityProperties(ObjectId s)
		{

			// A fresh CDemir per call means nothing from an earlier entity carries over into the
			// read.
			CDemir DEM = new CDemir();
			// On a failed read the method returns false before touching any text box, so the form
			// keeps its previous values.
			if ((!(ReinforcementDrawer.ReadDemirFromEntity(s, ref DEM, 351, 336))))
				return false;

			// BkmSay sets how many boxes are filled, in box order: with BkmSay 3 only AtBox, BtBox
			// and ScaleTextBox change and the rest keep their old text; zero or less fills none
			// but still returns true, and anything above 8 fills all eight.
			if (DEM.BkmSay >= 1)
			{
				CStyle.SetControlText<string, Control>(AtBox, DEM.LabelA, 680, 667);
			}
			if (DEM.BkmSay >= 2)
			{
				CStyle.SetControlText<string, Control>(BtBox, DEM.LabelB, 299, 280);
			}
			if (DEM.BkmSay >= 3)
			{
				CStyle.SetControlText<string, Control>(ControlGroup.ScaleTextBox, DEM.LabelC, 696, 651);
			}
			if (DEM.BkmSay >= 4)
			{
				CStyle.SetControlText<string, Control>(ControlGroup.NoteCodeTextBox, DEM.LabelD, 269, 318);
			}
			if (DEM.BkmSay >= 5)
			{
				CStyle.SetControlText<string, Control>(EtBox, DEM.LabelE, 5, 54);
			}
			if (DEM.BkmSay >= 6)
			{
				CStyle.SetControlText<string, Control>(ControlGroup.NoteValueTextBox, DEM.LabelF, 545, 530);
			}
			if (DEM.BkmSay >= 7)
			{
				GtBox.Text = DEM.LabelG;
			}
			if (DEM.BkmSay >= 8)
			{
			HtBox.Text = DEM.LabelH;
			}
			return true;
		}
		
		private bool LoadCoordinates(ObjectId s)
		{
			// Lengths come back in segment order, and segment i is written to the i-th box of the
			// same order LoadEntityProperties uses.
			List<double> dsgs = new List<double>();
			if ((!(PathEditor.ReadSegmentLengths(s, ref dsgs, 1, 56))))
				return false;
			// Both limits apply: with 5 lengths and Model.BkmSay 3, only the first three boxes are
			// written.
			for (int sid = 0; sid < dsgs.Count && sid < Model.BkmSay; sid++)
			{
				string var = "";
				switch (sid)
				{
					case 0:
						var = "AtBox";
						break;
					case 1:
						var = "BtBox";
						break;
					case 2:
						var = "ScaleTextBox";
						break;
					case 3:
						var = "NoteCodeTextBox";
						break;
					case 4:
						var = "EtBox";
						break;
					case 5:
						var = "NoteValueTextBox";
						break;
					case 6:
						var = "GtBox";
						break;
					case 7:
						var = "HtBox";
						break;
					// If both counts exceed 8, indexes from 8 up get an empty name, match no case
					// below, and their lengths are dropped.
					default:
						var = "";
						break;
				}
				// value is a local copy, so passing it by ref to FormatValue cannot change the
				// entry in dsgs.
				double value = dsgs[sid];
				switch (var)
				{
					case "AtBox":
				CStyle.SetControlText<string, Control>(AtBox, BalloonPlacer.FormatValue<string>(ref value, "F3", 216, 'Ô'), 707, 752);
				break;
			case "BtBox":
				CStyle.SetControlText<string, Control>(BtBox, BalloonPlacer.FormatValue<string>(ref value, "F3", 57, '5'), 787, 800);
				break;
			case "ScaleTextBox":
				CStyle.SetControlText<string, Control>(ControlGroup.ScaleTextBox, BalloonPlacer.FormatValue<string>(ref value, "F3", 299, 'ħ'), 576, 627);
				break;
			case "NoteCodeTextBox":
				CStyle.SetControlText<string, Control>(ControlGroup.NoteCodeTextBox, BalloonPlacer.FormatValue<string>(ref value, "F3", 469, 'Ǚ'), 316, 271);
				break;
			case "EtBox":
				CStyle.SetControlText<string, Control>(EtBox, BalloonPlacer.FormatValue<string>(ref value, "F3", 279, 'ě'), 864, 851);
				break;
			case "NoteValueTextBox":
				CStyle.SetControlText<string, Control>(ControlGroup.NoteValueTextBox, BalloonPlacer.FormatValue<string>(ref value, "F3", 267, 'ć'), 525, 574);
				break;
			case "GtBox":
				// "F3" gives three decimals, so 2.5 shows as "2.500" with the current culture's
				// decimal separator.
				GtBox.Text = value.ToString("F3");
				break;
			case "HtBox":
				HtBox.Text = value.ToString("F3");
				break;
				}
			}
			
			return true;
		}
		private bool ShowLineLength(ObjectId s)
		{
			// The database is taken from the entity's own id, so the line is read from the drawing
			// that holds it.
			Database db = GetDatabase(ref s, 515, 532);
			double result = 0;
			// The "as" cast yields null if the returned object is not a Transaction, which the
			// null check in finally guards for.
			Transaction tr = BalloonPlacer.BeginTransaction<TransactionManager>(BalloonPlacer.GetTransactionManager<Database>(db, 108, 'p'), 700, 749) as Transaction;
			try
			{
				// The direct cast throws if the entity is not a Line; the catch then aborts,
				// result stays 0, and AtBox shows "0.000".
				Line l = (Line)fDemirSec.OpenObject<Transaction>(tr, s, OpenMode.ForRead, 'Ô', 205);
				// When AreSameObject reports l as matching null, the transaction is still
				// committed and false is returned with AtBox unchanged.
				if (cmdMetraj.AreSameObject<DisposableWrapper, DisposableWrapper>(l, null, 977, 976))
				{
					CommitTransaction<Transaction>(tr, 'ʯ', 'ˑ');
					return false;
				}
				result = ShapeDrawer.GetLineLength<Line>(l, 568, 'ȼ');
				CommitTransaction<Transaction>(tr, 'È', 'µ');
			}
			catch
			{
				// Any exception is absorbed here, so execution continues past finally and the
				// method reports true.
				tr.Abort();
			}
			finally
			{
				// Dispose runs on every path, including the early return, so the transaction is
				// always released.
				if (tr != null)
					tr.Dispose();
			}
			// Display the result
			AtBox.Text = result.ToString("F3");
			// Unlike the two loaders above, this one fills only AtBox, with the line's length.
			return true;
		}
	}
}
