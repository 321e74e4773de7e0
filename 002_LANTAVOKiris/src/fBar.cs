/*
 * Collects one reinforcing bar's data into a CDemir and draws it as a polyline at a point the user
 * picks. The constructor sets the bar's defaults, and the Load handler copies the bar into the
 * controls. The type radio handlers change DTip and PozType, and the Leave handlers on the A, B
 * and C boxes re-read the inputs and refresh the lengths shown. The OK handler reads the inputs,
 * calls KirisForm.HasValidLength, validates, hides the form and then picks a point and draws. All
 * steps share the bar field and the inputs object, which holds the base point, the drawn entity
 * id, the distance and several controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
	public partial class fBar : Form
	{
		/// <summary>
		/// The single bar this dialog edits and draws; every handler reads or writes it, and it
		/// persists across radio changes and repeated reads.
		/// </summary>
		private CDemir bar;

		private Label totalLengthLabel;

		private Label averageLengthLabel;

		private Label typeLabel;

		private TextBox typeTextBox;

		private Label gapLabel;

		private TextBox gapTextBox;

		private PictureBox shapePictureBox;

		private TextBox diameterTextBox;

		private CheckBox showTotalCheckBox;

		private Label cLabel;

		private TextBox cTextBox;

		private Label bLabel;

		private TextBox bTextBox;

		private Label aLabel;

		private TextBox quantityTextBox;

		private Label posNoLabel;

		private TextBox posNoTextBox;

		private RadioButton type0Radio;

		private RadioButton type3Radio;

		private RadioButton type8Radio;

		private RadioButton type4Radio;

		private Button cancelButton;

		/// <summary>
		/// Holds several controls created in InitializeComponent, plus BasePoint, TargetId and
		/// Distance used when drawing; Dispose releases its Components.
		/// </summary>
		private Section.InputForm inputs;

		/// <summary>
		/// Always returns true once CheckDatabaseProject returns, so PickAndDraw only stops here if
		/// that call throws.
		/// </summary>
		private bool PrepareDatabase()
		{
			cmdKiris.CheckDatabaseProject<Autodesk.AutoCAD.DatabaseServices.Database>(null, 589, 608);
			return true;
		}

		/// <summary>
		/// inputs must exist before InitializeComponent, because InitializeComponent stores
		/// controls in its fields. The bar starts as Govde, which CheckTypeRadio maps to type8Radio
		/// on Load.
		/// </summary>
		public fBar()
		{
			inputs = new Section.InputForm();
			bar = new CDemir();
			inputs.BasePoint = App.Icons.BlockPlacementJig.OriginPoint(343, 363);
			inputs.TargetId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			// The drawing distance is 0.01 divided by the project's UF; for example, a UF of 0.01
			// gives 1.0, which is passed to every addPlineEx call.
			inputs.Distance = 0.01 / ProjectGlobals.CurrentProject.UF;
			InitializeComponent();
			bar.PozType = cmdKiris.DecodeString(null, '\u0081', 660540450, 7);
			bar.DTip = DemirTipi.Govde;
			bar.RevNo = (uint)ProjectGlobals.CurrentProject.RevNo;
			bar.RevDate = ProjectGlobals.CurrentProject.RevDate;
			bar.RevNote = ProjectGlobals.CurrentProject.RevNote;
			// This runs last so the dimension multipliers match the PozType set just above.
			ResetDimensions();
		}

		/// <summary>
		/// Runs on Load and replaces the radio images set in InitializeComponent. For each image,
		/// the colour of its top-left pixel becomes transparent.
		/// </summary>
		private void LoadRadioImages()
		{
			ResourceManager resources = new ResourceManager(KirisForm.LookupCachedString(26553095, typeof(KirisForm.FallbackAxisMatcher), 7), GetType().Assembly);

			Bitmap image = (Bitmap)resources.GetObject(KirisForm.LookupCachedString(26553098, typeof(Resources2.ResourceKey), 5));
			image.MakeTransparent(image.GetPixel(0, 0));
			type0Radio.Image = image;

			image = (Bitmap)resources.GetObject(cmdKiris.DecodeString(null, '9', 660540454, 4));
			image.MakeTransparent(image.GetPixel(0, 0));
			type3Radio.Image = image;

			image = (Bitmap)resources.GetObject(KirisForm.LookupCachedString(26553139, typeof(KirisForm.Selectors), 1));
			image.MakeTransparent(image.GetPixel(0, 0));
			inputs.FirstRadio.Image = image;

			image = (Bitmap)resources.GetObject(cmdKiris.DecodeString(null, 'b', 660540465, 0));
			image.MakeTransparent(image.GetPixel(0, 0));
			type4Radio.Image = image;

			image = (Bitmap)resources.GetObject(KirisForm.LookupCachedString(26553123, typeof(KirisForm.AksRightLeftFilter), 6));
			image.MakeTransparent(image.GetPixel(0, 0));
			inputs.SecondRadio.Image = image;

			image = (Bitmap)resources.GetObject(cmdKiris.DecodeString(null, '\u0019', 660540423, 3));
			image.MakeTransparent(image.GetPixel(0, 0));
			inputs.ThirdRadio.Image = image;

			image = (Bitmap)resources.GetObject(KirisForm.LookupCachedString(26553133, typeof(KirisForm.AqTargetFilter), 5));
			image.MakeTransparent(image.GetPixel(0, 0));
			type8Radio.Image = image;
		}

		/// <summary>
		/// The resource name is a fixed prefix joined with PozType, so each PozType needs a
		/// matching resource. ResourceManager.GetObject returns null when the name is missing,
		/// which leaves the picture empty.
		/// </summary>
		private void UpdatePicture()
		{
			string resourceName = fCopyMainAxis.JoinText<string, string>(cmdKiris.DecodeString(null, 'ÿ', 660540440, 2), bar.PozType, 546, 520) as string;
			ResourceManager resources = new ResourceManager(KirisForm.LookupCachedString(26553089, typeof(ControlHelpers), 1), GetType().Assembly);
			shapePictureBox.Image = (Bitmap)resources.GetObject(resourceName);
		}

		/// <summary>
		/// Reads the controls into bar in a fixed order and returns false at the first bad field.
		/// Fields read before the failure stay written to bar. Labels keep the raw text so
		/// FillControls can show the same expressions again.
		/// </summary>
		private bool ReadInputs()
		{
			bar.PozNo = fEtriye.ReadIntFromBox<TextBox>(posNoTextBox, 70, 't');
			bar.Dia = fEtriye.ReadIntFromBox<TextBox>(diameterTextBox, 363, 'ř');
			bar.IncludeBOM = inputs.EnableCheckBox.Checked;
			bar.ShowTotal = showTotalCheckBox.Checked;
			// A zero diameter, which includes text that reads as 0, is rejected here with a
			// message; the box is then focused and selected for correction.
			if (bar.Dia == 0)
			{
				StringTables.ShowMessage<string>(cmdKiris.DecodeString(null, '|', 660540433, 1), 47, 66);
				diameterTextBox.Focus();
				diameterTextBox.SelectAll();
				return false;
			}
			SBoyut quantity = default(SBoyut);
			// The quantity text becomes an SBoyut: Multiplier goes to QtyRep, Max goes to the
			// bar's quantity, and the upper-cased text is kept as QtyLabel.
			if (!fEtriye.TryParseQuantity<string>(quantityTextBox.Text, ref quantity, 547, 633))
			{
				return false;
			}
			bar.QtyRep = quantity.Multiplier;
			BeamPrompts.SetQuantity<CDemir>(bar, (int)quantity.Max, 490, 406);
			bar.QtyLabel = quantityTextBox.Text.ToUpper();
			if (!KirisMessages.ReadTextBoxValue<TextBox>(inputs.ValueTextBox, ref bar.SizeA, 225, 205))
			{
				return false;
			}
			bar.LabelA = inputs.ValueTextBox.Text;
			if (!Utils.evalText(bTextBox, ref bar.SizeB))
			{
				return false;
			}
			bar.LabelB = bTextBox.Text;
			if (!Utils.evalText(cTextBox, ref bar.SizeC))
			{
				return false;
			}
			bar.LabelC = cTextBox.Text;
			if (!Utils.evalText(gapTextBox, ref bar.GapEx))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Must run after ReadInputs and HasValidLength, since it reads AvLen, TotLen and the
		/// quantity.
		/// </summary>
		private bool ValidateInputs()
		{
			// An average length above the project limit only shows a warning and does not stop the
			// OK handler.
			if (bar.AvLen > fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 435, 'ǉ'))
			{
				string message = string.Format(KirisForm.LookupCachedString(26553174, typeof(ControlHelpers), 8), (object)fCopyMainAxis.ReadProjectParameter<CProject>(ProjectGlobals.CurrentProject, 531, 'ɩ'), (object)LocalizedLabels.UNTSHORT[(int)ControlHelpers.GetProjectUnit<CProject>(ProjectGlobals.CurrentProject, 616, 625)]);
				MessageBox.Show(message, cmdKiris.DecodeString(null, 'v', 660540264, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// When the bar is left out of the bill of materials, the length, diameter and quantity
			// checks below are skipped.
			if (!bar.IncludeBOM)
			{
				return true;
			}
			if (bar.TotLen <= 0.0)
			{
				MessageBox.Show(cmdKiris.DecodeString(null, '\u0084', 660540440, 8), cmdKiris.DecodeString(null, '\u008E', 660540269, 6), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// ReadInputs already rejects 0, so in practice this catches negative diameters.
			if (bar.Dia <= 0)
			{
				MessageBox.Show(cmdKiris.DecodeString(null, 'Ü', 660540433, 1), cmdKiris.DecodeString(null, '±', 660540267, 0), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				diameterTextBox.SelectAll();
				diameterTextBox.Focus();
				return false;
			}
			if (BeamPrompts.GetQuantity<CDemir>(bar, 92, 59) < 1)
			{
				MessageBox.Show(cmdKiris.DecodeString(null, '-', 660540434, 2), cmdKiris.DecodeString(null, 'î', 660540264, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				quantityTextBox.SelectAll();
				quantityTextBox.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Setting Checked raises that radio's CheckedChanged handler. That handler sets PozType
		/// again and calls ResetDimensions, so the picture and the multipliers follow DTip.
		/// </summary>
		private void CheckTypeRadio()
		{
			switch (bar.DTip)
			{
			case DemirTipi.MontajL:
				type0Radio.Checked = true;
				break;
			case DemirTipi.Montaj:
				inputs.FirstRadio.Checked = true;
				break;
			case DemirTipi.AciklikL:
				type4Radio.Checked = true;
				break;
			case DemirTipi.MontajR:
				inputs.SecondRadio.Checked = true;
				break;
			case DemirTipi.MontajFull:
				type3Radio.Checked = true;
				break;
			case DemirTipi.Aciklik:
				inputs.ThirdRadio.Checked = true;
				break;
			case DemirTipi.Govde:
				type8Radio.Checked = true;
				break;
			}
		}

		/// <summary>
		/// Enables the B and C boxes from text found in PozType. The tests run in order and the
		/// first match wins. If none matches, both boxes keep their current state.
		/// </summary>
		private void UpdateDimensionFields()
		{
			string pozType = bar.PozType;
			if (KirisMessages.ContainsText<string, string>(pozType, cmdKiris.DecodeString(null, 'j', 660540453, 0), 611, 581))
			{
				bTextBox.Enabled = false;
				cTextBox.Enabled = false;
			}
			else if (KirisMessages.ContainsText<string, string>(pozType, KirisForm.LookupCachedString(26553187, typeof(KirisForm.ElevationFontKey), 2), 125, 91))
			{
				bTextBox.Enabled = true;
				cTextBox.Enabled = false;
			}
			else if (KirisMessages.ContainsText<string, string>(pozType, cmdKiris.DecodeString(null, '\u0082', 660538305, 5), 746, 716))
			{
				bTextBox.Enabled = true;
				cTextBox.Enabled = true;
			}
		}

		/// <summary>
		/// Sets A's multiplier to 1 and B through F to 0, then raises B, or B and C, to 1 according
		/// to PozType. The result is one, two or three active dimensions.
		/// </summary>
		private void ResetDimensions()
		{
			bar.SizeA.Multiplier = 1;
			bar.SizeB.Multiplier = 0;
			bar.SizeC.Multiplier = 0;
			bar.SizeD.Multiplier = 0;
			bar.SizeE.Multiplier = 0;
			bar.SizeF.Multiplier = 0;
			bar.Formula = FormulaType.Normal;
			string pozType = bar.PozType;
			if (KirisMessages.ContainsText<string, string>(pozType, KirisForm.LookupCachedString(26553185, typeof(KirisForm.KeyNameMatcher), 0), 570, 540))
			{
				bar.SizeB.Multiplier = 1;
			}
			else if (KirisMessages.ContainsText<string, string>(pozType, cmdKiris.DecodeString(null, '±', 660538307, 7), 805, 771))
			{
				bar.SizeB.Multiplier = 1;
				bar.SizeC.Multiplier = 1;
			}
		}

		/// <summary>
		/// Returns false when the point prompt does not give a point; the OK handler then shows the
		/// form again.
		/// </summary>
		private bool PickAndDraw()
		{
			if (!PrepareDatabase())
			{
				return false;
			}
			// The picked point is written straight into inputs.BasePoint, which all three draw
			// methods read.
			if (!cmdKiris.TryGetPoint<string>(cmdKiris.DecodeString(null, 'º', 660538304, 1), ref inputs.BasePoint, 491, 'Ƨ'))
			{
				return false;
			}
			DrawBar();
			return true;
		}

		/// <summary>
		/// Chooses the shape from text in PozType, checked in order. If no test matches, nothing is
		/// drawn, yet PickAndDraw still returns true.
		/// </summary>
		private void DrawBar()
		{
			string pozType = bar.PozType;
			if (KirisMessages.ContainsText<string, string>(pozType, cmdKiris.DecodeString(null, '\u0080', 660540451, 6), 983, 1009))
			{
				DrawStraight();
			}
			else if (KirisMessages.ContainsText<string, string>(pozType, KirisForm.LookupCachedString(26553190, typeof(Resources2.CharTable), 7), 725, 755))
			{
				DrawLShape();
			}
			else if (KirisMessages.ContainsText<string, string>(pozType, cmdKiris.DecodeString(null, 'S', 660538311, 3), 356, 322))
			{
				DrawUShape();
			}
		}

		/// <summary>
		/// Two points run to the right by SizeA.Max; with base (100,50) and A = 300 they are
		/// (100,50) and (400,50). The rounding flag comes from GetProjectFlag, not RoundCorners.
		/// </summary>
		private void DrawStraight()
		{
			Point2dCollection points = new Point2dCollection();
			string layer = ProjectGlobals.LAYS[LayName.Donati];
			points.Add(new Point2d(inputs.BasePoint.X, inputs.BasePoint.Y));
			points.Add(new Point2d(inputs.BasePoint.X + bar.SizeA.Max, inputs.BasePoint.Y));
			bool projectFlag = KirisForm.GetProjectFlag<CProject>(ProjectGlobals.CurrentProject, 507, 'ǵ');
			// The id of the new polyline is kept in inputs.TargetId.
			inputs.TargetId = Utils.addPlineEx(bar, points, layer, inputs.Distance, projectFlag, ProjectGlobals.CurrentProject.useGovDesc, StructuralRole.Kiris, true);
		}

		/// <summary>
		/// Four points: base, then A up (down for Aciklik), then B to the right, then back to the
		/// base Y. With base (0,0), A = 20 and B = 300 the points are (0,0), (0,20), (300,20),
		/// (300,0).
		/// </summary>
		private void DrawUShape()
		{
			Point2dCollection points = new Point2dCollection();
			string layer = ProjectGlobals.LAYS[LayName.Donati];
			points.Add(new Point2d(inputs.BasePoint.X, inputs.BasePoint.Y));
			double x = inputs.BasePoint.X;
			double y;
			if (bar.DTip == DemirTipi.Aciklik)
			{
				y = inputs.BasePoint.Y - bar.SizeA.Max;
			}
			else
			{
				y = inputs.BasePoint.Y + bar.SizeA.Max;
			}
			points.Add(new Point2d(x, y));
			x += bar.SizeB.Max;
			points.Add(new Point2d(x, y));
			y = inputs.BasePoint.Y;
			points.Add(new Point2d(x, y));
			inputs.TargetId = Utils.addPlineEx(bar, points, layer, inputs.Distance, ProjectGlobals.CurrentProject.RoundCorners, true, StructuralRole.Kiris, true);
		}

		/// <summary>
		/// Three points, each chosen by DTip, with A along X and B along Y. With base (0,0), A =
		/// 300 and B = 20: MontajL gives (300,20), (0,20), (0,0). Montaj gives (300,-20), (300,0),
		/// (0,0). AciklikL gives (0,0), (0,-20), (300,-20). MontajR gives (0,0), (300,0), (300,20).
		/// </summary>
		private void DrawLShape()
		{
			Point2dCollection points = new Point2dCollection();
			string layer = ProjectGlobals.LAYS[LayName.Donati];
			Point3d basePoint = inputs.BasePoint;
			double x = 0.0;
			double y = 0.0;

			switch (bar.DTip)
			{
			case DemirTipi.MontajL:
				x = basePoint.X + bar.SizeA.Max;
				y = basePoint.Y + bar.SizeB.Max;
				break;
			case DemirTipi.Montaj:
				x = basePoint.X + bar.SizeA.Max;
				y = basePoint.Y - bar.SizeB.Max;
				break;
			case DemirTipi.AciklikL:
			case DemirTipi.MontajR:
				x = basePoint.X;
				y = basePoint.Y;
				break;
			}
			points.Add(new Point2d(x, y));

			switch (bar.DTip)
			{
			case DemirTipi.MontajL:
				x = basePoint.X;
				y = basePoint.Y + bar.SizeB.Max;
				break;
			case DemirTipi.Montaj:
			case DemirTipi.MontajR:
				x = basePoint.X + bar.SizeA.Max;
				y = basePoint.Y;
				break;
			case DemirTipi.AciklikL:
				x = basePoint.X;
				y = basePoint.Y - bar.SizeB.Max;
				break;
			}
			points.Add(new Point2d(x, y));

			switch (bar.DTip)
			{
			case DemirTipi.MontajL:
			case DemirTipi.Montaj:
				x = basePoint.X;
				y = basePoint.Y;
				break;
			case DemirTipi.AciklikL:
				x = basePoint.X + bar.SizeA.Max;
				y = basePoint.Y - bar.SizeB.Max;
				break;
			case DemirTipi.MontajR:
				x = basePoint.X + bar.SizeA.Max;
				y = basePoint.Y + bar.SizeB.Max;
				break;
			}
			points.Add(new Point2d(x, y));

			inputs.TargetId = Utils.addPlineEx(bar, points, layer, inputs.Distance, ProjectGlobals.CurrentProject.RoundCorners, true, StructuralRole.Kiris, true);
		}

		/// <summary>
		/// EndTextBox sits beside the average-length label and gets AvLent. StartTextBox sits
		/// beside the total-length label and gets TotLen.
		/// </summary>
		private void ShowComputedValues()
		{
			typeTextBox.Text = bar.PozType;
			inputs.EndTextBox.Text = bar.AvLent;
			inputs.StartTextBox.Text = bar.TotLen.ToString();
		}

		/// <summary>
		/// A null label, meaning nothing has been read yet, is replaced by a fixed default text.
		/// The gap text is shown only when GetUnitLength returns zero or more.
		/// </summary>
		private void FillControls()
		{
			posNoTextBox.Text = bar.PozNo.ToString();
			if (bar.QtyLabel != null)
			{
				quantityTextBox.Text = bar.QtyLabel;
			}
			else
			{
				quantityTextBox.Text = cmdKiris.DecodeString(null, 'ª', 660538277, 4);
			}
			diameterTextBox.Text = bar.Dia.ToString();
			if (bar.LabelA != null)
			{
				inputs.ValueTextBox.Text = bar.LabelA;
			}
			else
			{
				inputs.ValueTextBox.Text = cmdKiris.DecodeString(null, 'ü', 660538276, 5);
			}
			if (bar.LabelB != null)
			{
				bTextBox.Text = bar.LabelB;
			}
			else
			{
				bTextBox.Text = cmdKiris.DecodeString(null, '\u009C', 660538275, 2);
			}
			if (bar.LabelC != null)
			{
				cTextBox.Text = bar.LabelC;
			}
			else
			{
				cTextBox.Text = cmdKiris.DecodeString(null, 's', 660538274, 3);
			}
			if (fCopyMainAxis.GetUnitLength(ref bar.GapEx, 'Ž', 339) >= 0.0)
			{
				gapTextBox.Text = bar.GapEx._text;
			}
			else
			{
				gapTextBox.Text = KirisForm.LookupCachedString(26551016, typeof(PointListHelper), 1);
			}
			showTotalCheckBox.Checked = bar.ShowTotal;
			inputs.EnableCheckBox.Checked = bar.IncludeBOM;
			ShowComputedValues();
		}

		/// <summary>
		/// Order matters: the images must be loaded before CheckTypeRadio fires a radio handler
		/// that calls UpdatePicture.
		/// </summary>
		private void fBar_Load(object sender, EventArgs e)
		{
			UpdateDimensionFields();
			FillControls();
			LoadRadioImages();
			CheckTypeRadio();
		}

		/// <summary>
		/// All seven radios sit in the same group box, so only one can be checked. Each handler
		/// sets DTip and PozType, then updates the picture and the B/C enabling, then resets the
		/// multipliers. None of them tests Checked, so a handler also runs when its button is
		/// unchecked.
		/// </summary>
		private void Type0Radio_CheckedChanged(object sender, EventArgs e)
		{
			bar.DTip = DemirTipi.MontajL;
			bar.PozType = KirisForm.LookupCachedString(26553185, typeof(Section.BlockHost), 0);
			UpdatePicture();
			UpdateDimensionFields();
			ResetDimensions();
		}

		private void Type8Radio_CheckedChanged(object sender, EventArgs e)
		{
			bar.DTip = DemirTipi.Govde;
			bar.PozType = cmdKiris.DecodeString(null, 'x', 660540450, 7);
			UpdatePicture();
			UpdateDimensionFields();
			ResetDimensions();
		}

		private void Type4Radio_CheckedChanged(object sender, EventArgs e)
		{
			bar.DTip = DemirTipi.AciklikL;
			bar.PozType = KirisForm.LookupCachedString(26553193, typeof(KirisForm.AxisClosure), 8);
			UpdatePicture();
			UpdateDimensionFields();
			ResetDimensions();
		}

		private void SecondRadio_CheckedChanged(object sender, EventArgs e)
		{
			bar.DTip = DemirTipi.MontajR;
			bar.PozType = KirisForm.LookupCachedString(26553193, typeof(Section), 8);
			UpdatePicture();
			UpdateDimensionFields();
			ResetDimensions();
		}

		private void FirstRadio_CheckedChanged(object sender, EventArgs e)
		{
			bar.DTip = DemirTipi.Montaj;
			bar.PozType = KirisForm.LookupCachedString(26553191, typeof(cmdKiris), 6);
			UpdatePicture();
			UpdateDimensionFields();
			ResetDimensions();
		}

		private void Type3Radio_CheckedChanged(object sender, EventArgs e)
		{
			bar.DTip = DemirTipi.MontajFull;
			bar.PozType = cmdKiris.DecodeString(null, '}', 660538307, 7);
			UpdatePicture();
			UpdateDimensionFields();
			ResetDimensions();
		}

		private void ThirdRadio_CheckedChanged(object sender, EventArgs e)
		{
			bar.DTip = DemirTipi.Aciklik;
			bar.PozType = cmdKiris.DecodeString(null, '\u0019', 660538316, 8);
			UpdatePicture();
			UpdateDimensionFields();
			ResetDimensions();
		}

		/// <summary>
		/// Pozs and GrpAdet are fixed before the lengths are computed. The form hides while the
		/// user picks a point, reappears if picking fails, and closes after a successful draw.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			if (!ReadInputs())
			{
				return;
			}
			bar.Pozs = EtiketTipi.Normal;
			bar.GrpAdet = 1;
			KirisForm.HasValidLength(ref bar, 'ə', 566);
			if (!ValidateInputs())
			{
				return;
			}
			Hide();
			if (!PickAndDraw())
			{
				Show();
				return;
			}
			Close();
		}

		/// <summary>
		/// Re-reads every field, not only A, so an invalid diameter or quantity elsewhere shows its
		/// message and stops the refresh.
		/// </summary>
		private void ValueTextBox_Leave(object sender, EventArgs e)
		{
			if (ReadInputs())
			{
				KirisForm.HasValidLength(ref bar, 'ə', 566);
				ShowComputedValues();
			}
		}

		private void BTextBox_Leave(object sender, EventArgs e)
		{
			if (ReadInputs())
			{
				KirisForm.HasValidLength(ref bar, 'Ȧ', 585);
				ShowComputedValues();
			}
		}

		private void CTextBox_Leave(object sender, EventArgs e)
		{
			if (ReadInputs())
			{
				KirisForm.HasValidLength(ref bar, 'Ǧ', 393);
				ShowComputedValues();
			}
		}

		private void OnTypeChanged(object sender, EventArgs e)
		{
			UpdateDimensionFields();
		}

		/// <summary>
		/// Disposes inputs.Components only on an explicit dispose, then hands off to Form.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && inputs.Components != null)
			{
				inputs.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two group boxes, the picture, the OK and Cancel buttons, and stores many controls
		/// in inputs. It wires the radio, Leave and Load handlers. The radio images set here are
		/// replaced in LoadRadioImages.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(fBar));
			inputs.OkButton = new Button();
			totalLengthLabel = new Label();
			inputs.StartTextBox = new TextBox();
			averageLengthLabel = new Label();
			inputs.EndTextBox = new TextBox();
			typeLabel = new Label();
			typeTextBox = new TextBox();
			gapLabel = new Label();
			gapTextBox = new TextBox();
			shapePictureBox = new PictureBox();
			inputs.StartLabel = new Label();
			diameterTextBox = new TextBox();
			inputs.EndLabel = new Label();
			showTotalCheckBox = new CheckBox();
			cLabel = new Label();
			cTextBox = new TextBox();
			inputs.OptionsGroupBox = new GroupBox();
			inputs.ThirdRadio = new RadioButton();
			type3Radio = new RadioButton();
			inputs.FirstRadio = new RadioButton();
			inputs.SecondRadio = new RadioButton();
			type8Radio = new RadioButton();
			type4Radio = new RadioButton();
			type0Radio = new RadioButton();
			bLabel = new Label();
			bTextBox = new TextBox();
			aLabel = new Label();
			inputs.ValueTextBox = new TextBox();
			inputs.EnableCheckBox = new CheckBox();
			quantityTextBox = new TextBox();
			inputs.DirectionGroupBox = new GroupBox();
			posNoLabel = new Label();
			posNoTextBox = new TextBox();
			cancelButton = new Button();
			((ISupportInitialize)shapePictureBox).BeginInit();
			inputs.OptionsGroupBox.SuspendLayout();
			inputs.DirectionGroupBox.SuspendLayout();
			SuspendLayout();

			inputs.OkButton.DialogResult = DialogResult.OK;
			inputs.OkButton.Location = new Point(287, 327);
			inputs.OkButton.Name = KirisForm.LookupCachedString(26551235, typeof(KirisForm.HeaderFontKey), 5);
			inputs.OkButton.Size = new Size(75, 23);
			inputs.OkButton.TabIndex = 19;
			inputs.OkButton.Text = KirisForm.LookupCachedString(26553197, typeof(ControlHelpers), 3);
			inputs.OkButton.UseVisualStyleBackColor = true;
			AddEventHandler(inputs.OkButton, new EventHandler(OkButton_Click), 953, 993);

			totalLengthLabel.AutoSize = true;
			totalLengthLabel.Location = new Point(13, 184);
			totalLengthLabel.Name = cmdKiris.DecodeString(null, 'ª', 660538298, 7);
			totalLengthLabel.Size = new Size(62, 13);
			totalLengthLabel.TabIndex = 15;
			totalLengthLabel.Text = KirisForm.LookupCachedString(26553242, typeof(KirisForm.AksRightLeftFilter), 8);

			inputs.StartTextBox.Location = new Point(86, 181);
			inputs.StartTextBox.Name = KirisForm.LookupCachedString(26551221, typeof(LabelColumnName), 3);
			inputs.StartTextBox.ReadOnly = true;
			inputs.StartTextBox.Size = new Size(84, 20);
			inputs.StartTextBox.TabIndex = 14;

			averageLengthLabel.AutoSize = true;
			averageLengthLabel.Location = new Point(13, 158);
			averageLengthLabel.Name = KirisForm.LookupCachedString(26553218, typeof(Section), 5);
			averageLengthLabel.Size = new Size(69, 13);
			averageLengthLabel.TabIndex = 13;
			averageLengthLabel.Text = cmdKiris.DecodeString(null, '\u0007', 660538299, 2);

			inputs.EndTextBox.Location = new Point(86, 155);
			inputs.EndTextBox.Name = KirisForm.LookupCachedString(26551234, typeof(fEtriye), 0);
			inputs.EndTextBox.ReadOnly = true;
			inputs.EndTextBox.Size = new Size(84, 20);
			inputs.EndTextBox.TabIndex = 12;

			typeLabel.AutoSize = true;
			typeLabel.Location = new Point(13, 132);
			typeLabel.Name = cmdKiris.DecodeString(null, '0', 660540402, 0);
			typeLabel.Size = new Size(51, 13);
			typeLabel.TabIndex = 11;
			typeLabel.Text = KirisForm.LookupCachedString(26553217, typeof(KirisForm.HeaderFontKey), 2);

			typeTextBox.Location = new Point(86, 129);
			typeTextBox.Name = KirisForm.LookupCachedString(26551041, typeof(KirisForm.Selectors), 1);
			typeTextBox.ReadOnly = true;
			typeTextBox.Size = new Size(84, 20);
			typeTextBox.TabIndex = 10;

			gapLabel.AutoSize = true;
			gapLabel.Location = new Point(13, 106);
			gapLabel.Name = cmdKiris.DecodeString(null, '°', 660540360, 7);
			gapLabel.Size = new Size(33, 13);
			gapLabel.TabIndex = 7;
			gapLabel.Text = cmdKiris.DecodeString(null, '_', 660538254, 6);

			gapTextBox.Location = new Point(86, 103);
			gapTextBox.Name = cmdKiris.DecodeString(null, '-', 660540401, 4);
			gapTextBox.Size = new Size(84, 20);
			gapTextBox.TabIndex = 6;

			shapePictureBox.BorderStyle = BorderStyle.FixedSingle;
			shapePictureBox.Location = new Point(25, 25);
			shapePictureBox.Name = cmdKiris.DecodeString(null, '´', 660540409, 1);
			shapePictureBox.Size = new Size(160, 90);
			shapePictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			shapePictureBox.TabIndex = 0;
			shapePictureBox.TabStop = false;

			inputs.StartLabel.AutoSize = true;
			inputs.StartLabel.Location = new Point(13, 80);
			inputs.StartLabel.Name = KirisForm.LookupCachedString(26551091, typeof(KirisForm.AxisNameMatcher), 4);
			inputs.StartLabel.Size = new Size(51, 13);
			inputs.StartLabel.TabIndex = 5;
			inputs.StartLabel.Text = KirisForm.LookupCachedString(26553265, typeof(KirisForm.ElevationFontKey), 6);

			diameterTextBox.Location = new Point(86, 77);
			diameterTextBox.Name = KirisForm.LookupCachedString(26551054, typeof(KirisForm.LabelFormat), 3);
			diameterTextBox.Size = new Size(84, 20);
			diameterTextBox.TabIndex = 4;

			inputs.EndLabel.AutoSize = true;
			inputs.EndLabel.Location = new Point(13, 54);
			inputs.EndLabel.Name = KirisForm.LookupCachedString(26551065, typeof(KirisForm.DimStyleSourceB), 2);
			inputs.EndLabel.Size = new Size(29, 13);
			inputs.EndLabel.TabIndex = 3;
			inputs.EndLabel.Text = KirisForm.LookupCachedString(26552234, typeof(KirisForm.FallbackAxisMatcher), 5);

			showTotalCheckBox.AutoSize = true;
			showTotalCheckBox.Location = new Point(83, 236);
			showTotalCheckBox.Name = KirisForm.LookupCachedString(26551053, typeof(Resources2.ColorKey), 7);
			showTotalCheckBox.Size = new Size(119, 17);
			showTotalCheckBox.TabIndex = 40;
			showTotalCheckBox.Text = KirisForm.LookupCachedString(26553273, typeof(Resources2.ColorKey), 3);
			showTotalCheckBox.UseVisualStyleBackColor = true;

			cLabel.AutoSize = true;
			cLabel.Location = new Point(26, 266);
			cLabel.Name = cmdKiris.DecodeString(null, 'C', 660540355, 7);
			cLabel.Size = new Size(14, 13);
			cLabel.TabIndex = 21;
			cLabel.Text = cmdKiris.DecodeString(null, 'ó', 660538241, 0);

			cTextBox.Location = new Point(46, 263);
			cTextBox.Name = cmdKiris.DecodeString(null, '\u000C', 660538264, 5);
			cTextBox.Size = new Size(70, 20);
			cTextBox.TabIndex = 20;
			AddEventHandler(cTextBox, new EventHandler(CTextBox_Leave), 595, 521);

			inputs.OptionsGroupBox.Controls.Add(inputs.ThirdRadio);
			inputs.OptionsGroupBox.Controls.Add(type3Radio);
			inputs.OptionsGroupBox.Controls.Add(inputs.FirstRadio);
			inputs.OptionsGroupBox.Controls.Add(inputs.SecondRadio);
			inputs.OptionsGroupBox.Controls.Add(type8Radio);
			inputs.OptionsGroupBox.Controls.Add(type4Radio);
			inputs.OptionsGroupBox.Controls.Add(type0Radio);
			inputs.OptionsGroupBox.Controls.Add(cLabel);
			inputs.OptionsGroupBox.Controls.Add(cTextBox);
			inputs.OptionsGroupBox.Controls.Add(bLabel);
			inputs.OptionsGroupBox.Controls.Add(bTextBox);
			inputs.OptionsGroupBox.Controls.Add(aLabel);
			inputs.OptionsGroupBox.Controls.Add(shapePictureBox);
			inputs.OptionsGroupBox.Controls.Add(inputs.ValueTextBox);
			inputs.OptionsGroupBox.Location = new Point(235, 12);
			inputs.OptionsGroupBox.Name = KirisForm.LookupCachedString(26553299, typeof(Kiris), 4);
			inputs.OptionsGroupBox.Size = new Size(208, 302);
			inputs.OptionsGroupBox.TabIndex = 3;
			inputs.OptionsGroupBox.TabStop = false;
			inputs.OptionsGroupBox.Text = KirisForm.LookupCachedString(26553309, typeof(Section), 1);

			inputs.ThirdRadio.Image = Resources2.CharTable.Graphic01;
			inputs.ThirdRadio.Location = new Point(70, 151);
			inputs.ThirdRadio.Name = cmdKiris.DecodeString(null, '\u008C', 660538258, 8);
			inputs.ThirdRadio.Size = new Size(40, 24);
			inputs.ThirdRadio.TabIndex = 51;
			inputs.ThirdRadio.TabStop = true;
			inputs.ThirdRadio.UseVisualStyleBackColor = true;
			inputs.ThirdRadio.CheckedChanged += ThirdRadio_CheckedChanged;

			type3Radio.Image = Resources2.CharTable.Graphic15;
			type3Radio.Location = new Point(70, 121);
			type3Radio.Name = cmdKiris.DecodeString(null, 'ª', 660538260, 3);
			type3Radio.Size = new Size(40, 24);
			type3Radio.TabIndex = 50;
			type3Radio.TabStop = true;
			type3Radio.UseVisualStyleBackColor = true;
			type3Radio.CheckedChanged += Type3Radio_CheckedChanged;

			inputs.FirstRadio.CheckAlign = ContentAlignment.MiddleRight;
			inputs.FirstRadio.Image = Resources2.CharTable.Graphic13;
			inputs.FirstRadio.Location = new Point(116, 121);
			inputs.FirstRadio.Name = KirisForm.LookupCachedString(26553295, typeof(KirisForm.AxisNameChecker), 1);
			inputs.FirstRadio.RightToLeft = RightToLeft.Yes;
			inputs.FirstRadio.Size = new Size(45, 24);
			inputs.FirstRadio.TabIndex = 49;
			inputs.FirstRadio.TabStop = true;
			inputs.FirstRadio.UseVisualStyleBackColor = true;
			inputs.FirstRadio.CheckedChanged += FirstRadio_CheckedChanged;

			inputs.SecondRadio.CheckAlign = ContentAlignment.MiddleRight;
			inputs.SecondRadio.Image = Resources2.CharTable.Graphic03;
			inputs.SecondRadio.Location = new Point(116, 151);
			inputs.SecondRadio.Name = KirisForm.LookupCachedString(26553290, typeof(KirisHelper.CacheKey), 1);
			inputs.SecondRadio.RightToLeft = RightToLeft.Yes;
			inputs.SecondRadio.Size = new Size(45, 24);
			inputs.SecondRadio.TabIndex = 48;
			inputs.SecondRadio.TabStop = true;
			inputs.SecondRadio.UseVisualStyleBackColor = true;
			inputs.SecondRadio.CheckedChanged += SecondRadio_CheckedChanged;

			type8Radio.Image = Resources2.CharTable.Graphic10;
			type8Radio.Location = new Point(24, 181);
			type8Radio.Name = cmdKiris.DecodeString(null, '¦', 660538212, 8);
			type8Radio.Size = new Size(63, 24);
			type8Radio.TabIndex = 47;
			type8Radio.TabStop = true;
			type8Radio.UseVisualStyleBackColor = true;
			type8Radio.CheckedChanged += Type8Radio_CheckedChanged;

			type4Radio.Image = Resources2.CharTable.Graphic02;
			type4Radio.Location = new Point(24, 151);
			type4Radio.Name = cmdKiris.DecodeString(null, '\u008F', 660538218, 3);
			type4Radio.Size = new Size(40, 24);
			type4Radio.TabIndex = 46;
			type4Radio.TabStop = true;
			type4Radio.UseVisualStyleBackColor = true;
			type4Radio.CheckedChanged += Type4Radio_CheckedChanged;

			type0Radio.Image = Resources2.CharTable.Graphic12;
			type0Radio.Location = new Point(24, 121);
			type0Radio.Name = cmdKiris.DecodeString(null, 'É', 660538222, 8);
			type0Radio.Size = new Size(40, 24);
			type0Radio.TabIndex = 45;
			type0Radio.TabStop = true;
			type0Radio.UseVisualStyleBackColor = true;
			type0Radio.CheckedChanged += Type0Radio_CheckedChanged;

			bLabel.AutoSize = true;
			bLabel.Location = new Point(26, 240);
			bLabel.Name = cmdKiris.DecodeString(null, 'ú', 660538213, 6);
			bLabel.Size = new Size(14, 13);
			bLabel.TabIndex = 19;
			bLabel.Text = KirisForm.LookupCachedString(26553331, typeof(cmdKiris), 3);

			bTextBox.Location = new Point(46, 237);
			bTextBox.Name = KirisForm.LookupCachedString(26553337, typeof(Section.DemirPredicates), 5);
			bTextBox.Size = new Size(70, 20);
			bTextBox.TabIndex = 18;
			AddEventHandler(bTextBox, new EventHandler(BTextBox_Leave), 169, 243);

			aLabel.AutoSize = true;
			aLabel.Location = new Point(26, 214);
			aLabel.Name = KirisForm.LookupCachedString(26553338, typeof(KirisForm.AksClosure), 3);
			aLabel.Size = new Size(14, 13);
			aLabel.TabIndex = 17;
			aLabel.Text = cmdKiris.DecodeString(null, 'Ø', 660538238, 6);

			inputs.ValueTextBox.Location = new Point(46, 211);
			inputs.ValueTextBox.Name = cmdKiris.DecodeString(null, '\u0080', 660538227, 7);
			inputs.ValueTextBox.Size = new Size(70, 20);
			inputs.ValueTextBox.TabIndex = 16;
			inputs.ValueTextBox.Leave += ValueTextBox_Leave;

			inputs.EnableCheckBox.AutoSize = true;
			inputs.EnableCheckBox.Location = new Point(83, 259);
			inputs.EnableCheckBox.Name = cmdKiris.DecodeString(null, '\u0091', 660538226, 3);
			inputs.EnableCheckBox.Size = new Size(98, 17);
			inputs.EnableCheckBox.TabIndex = 41;
			inputs.EnableCheckBox.Text = KirisForm.LookupCachedString(26553315, typeof(KirisForm.FileKey), 5);
			inputs.EnableCheckBox.UseVisualStyleBackColor = true;

			quantityTextBox.Location = new Point(86, 51);
			quantityTextBox.Name = cmdKiris.DecodeString(null, 'Ñ', 660538191, 1);
			quantityTextBox.Size = new Size(84, 20);
			quantityTextBox.TabIndex = 2;

			inputs.DirectionGroupBox.Controls.Add(totalLengthLabel);
			inputs.DirectionGroupBox.Controls.Add(inputs.EnableCheckBox);
			inputs.DirectionGroupBox.Controls.Add(inputs.StartTextBox);
			inputs.DirectionGroupBox.Controls.Add(showTotalCheckBox);
			inputs.DirectionGroupBox.Controls.Add(averageLengthLabel);
			inputs.DirectionGroupBox.Controls.Add(inputs.EndTextBox);
			inputs.DirectionGroupBox.Controls.Add(typeLabel);
			inputs.DirectionGroupBox.Controls.Add(typeTextBox);
			inputs.DirectionGroupBox.Controls.Add(gapLabel);
			inputs.DirectionGroupBox.Controls.Add(gapTextBox);
			inputs.DirectionGroupBox.Controls.Add(inputs.StartLabel);
			inputs.DirectionGroupBox.Controls.Add(diameterTextBox);
			inputs.DirectionGroupBox.Controls.Add(inputs.EndLabel);
			inputs.DirectionGroupBox.Controls.Add(quantityTextBox);
			inputs.DirectionGroupBox.Controls.Add(posNoLabel);
			inputs.DirectionGroupBox.Controls.Add(posNoTextBox);
			inputs.DirectionGroupBox.Location = new Point(12, 12);
			inputs.DirectionGroupBox.Name = KirisForm.LookupCachedString(26552009, typeof(KirisForm.AxisNameMatcher), 7);
			inputs.DirectionGroupBox.Size = new Size(208, 302);
			inputs.DirectionGroupBox.TabIndex = 2;
			inputs.DirectionGroupBox.TabStop = false;
			inputs.DirectionGroupBox.Text = cmdKiris.DecodeString(null, 'Ê', 660538190, 5);

			posNoLabel.AutoSize = true;
			posNoLabel.Location = new Point(13, 28);
			posNoLabel.Name = KirisForm.LookupCachedString(26552855, typeof(fCopyMainAxis), 6);
			posNoLabel.Size = new Size(42, 13);
			posNoLabel.TabIndex = 1;
			posNoLabel.Text = cmdKiris.DecodeString(null, '\u0017', 660538201, 2);

			posNoTextBox.Location = new Point(86, 25);
			posNoTextBox.Name = cmdKiris.DecodeString(null, '\u000B', 660538159, 3);
			posNoTextBox.Size = new Size(84, 20);
			posNoTextBox.TabIndex = 0;

			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(368, 327);
			cancelButton.Name = KirisForm.LookupCachedString(26552862, typeof(Section.BlockHost), 0);
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 46;
			cancelButton.Text = cmdKiris.DecodeString(null, 'I', 660538157, 4);
			cancelButton.UseVisualStyleBackColor = true;

			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new Size(455, 362);
			Controls.Add(cancelButton);
			Controls.Add(inputs.OptionsGroupBox);
			Controls.Add(inputs.DirectionGroupBox);
			Controls.Add(inputs.OkButton);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (System.Drawing.Icon)resources.GetObject(cmdKiris.DecodeString(null, '7', 660539957, 2));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = KirisForm.LookupCachedString(26552857, typeof(fEtriye), 2);
			StartPosition = FormStartPosition.CenterScreen;
			Text = KirisForm.LookupCachedString(26552836, typeof(LabelColumnName), 6);
			Load += fBar_Load;
			((ISupportInitialize)shapePictureBox).EndInit();
			inputs.OptionsGroupBox.ResumeLayout(false);
			inputs.OptionsGroupBox.PerformLayout();
			inputs.DirectionGroupBox.ResumeLayout(false);
			inputs.DirectionGroupBox.PerformLayout();
			ResumeLayout(false);
		}
	}
}
