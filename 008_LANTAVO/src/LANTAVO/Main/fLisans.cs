/*
 * Builds and fills a fixed-size dialog that reports the license state. InitializeComponent creates
 * the controls, some held in this form's own fields and many in the shared parts object, and the
 * Load handler then writes license text and module status icons into them. The values are read
 * from static state in ProjectGlobals and AcadLicenseState, so that state must be set before the
 * form loads. After the form come static generic helpers; most forward to a single property or
 * call on a .NET, AutoCAD or rebar object and ignore their key arguments, while two use the keys
 * to pick a case.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using App.Icons;
using AcadLicenseState = Braviro.Acad.AcadLicenseState;
using Balon = Braviro.Rebar.Balon;
using Donati = Braviro.Rebar.Donati;
using Vector2d = Autodesk.AutoCAD.Geometry.Vector2d;
using PromptStringOptions = Autodesk.AutoCAD.EditorInput.PromptStringOptions;
using PromptAngleOptions = Autodesk.AutoCAD.EditorInput.PromptAngleOptions;
using AcadCell = Autodesk.AutoCAD.DatabaseServices.Cell;
using AcadDatabase = Autodesk.AutoCAD.DatabaseServices.Database;
using AcadPolyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace LANTAVO.Main;

public class fLisans : System.Windows.Forms.Form
{
	private Label beamVersionLabel;

	private Label beamCaptionLabel;

	private Label columnVersionLabel;

	private PictureBox beamStatusPicture;

	private PictureBox columnStatusPicture;

	private LinkLabel websiteLinkLabel;

	private Label remainingTimeLabel;

	private GroupBox modulesGroup;

	private Label lastVersionLabel;

	private Label lastVersionCaptionLabel;

	private Label firstVersionLabel;

	private PictureBox quantityStatusPicture;

	private Label quantityCaptionLabel;

	private GroupBox licenseGroup;

	private Label licenseFileCaptionLabel;

	/// <summary>
	/// Holds many of this dialog's controls, created in InitializeComponent, and the component
	/// container that Dispose releases. It is created by the field initializer, so it exists before
	/// the constructor calls InitializeComponent.
	/// </summary>
	private ABlock.DetailsForm parts = new ABlock.DetailsForm();

	/// <summary>
	/// Runs once, before the first instance or static member of fLisans is used. This puts the
	/// resolver registration in place before InitializeComponent or any helper below runs.
	/// </summary>
	[SecuritySafeCritical]
	static fLisans()
	{
		fProject.RegisterResolvers();
	}

	public fLisans()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Makes the colour of the top-left pixel transparent across the whole image, so each icon's
	/// background colour must fill that corner.
	/// </summary>
	private static Bitmap MakeIconTransparent(object icon)
	{
		Bitmap bitmap = icon as Bitmap;
		bitmap.MakeTransparent(bitmap.GetPixel(0, 0));
		return bitmap;
	}

	private void ShowModuleStatusIcons()
	{
		// Both conditions must hold for IconImage64; a null LICPATH short-circuits before
		// RebarNative.GetStringLength is called.
		object icon = (ProjectGlobals.LICPATH != null && RebarNative.GetStringLength<string>(ProjectGlobals.LICPATH, 101, 0) > 0)
			? IconResources.IconImage64
			: IconResources.IconImage61;
		parts.LogoPicture.Image = MakeIconTransparent(icon);

		// The beam, quantity, preview and column pictures all use the same rule: a major version
		// below 6 or a negative minor version shows IconImage62, otherwise IconImage63. For
		// example, major 5 with minor 3 gives 62, and major 6 with minor 0 gives 63.
		icon = (AcadLicenseState.kirMajVer < 6 || AcadLicenseState.kirMinVer < 0)
			? IconResources.IconImage62
			: IconResources.IconImage63;
		beamStatusPicture.Image = MakeIconTransparent(icon);

		icon = (AcadLicenseState.metMajVer < 6 || AcadLicenseState.metMinVer < 0)
			? IconResources.IconImage62
			: IconResources.IconImage63;
		quantityStatusPicture.Image = MakeIconTransparent(icon);

		icon = (AcadLicenseState.tekMajVer < 6 || AcadLicenseState.tekMinVer < 0)
			? IconResources.IconImage62
			: IconResources.IconImage63;
		parts.PreviewPicture.Image = MakeIconTransparent(icon);

		icon = (AcadLicenseState.kolMajVer < 6 || AcadLicenseState.kolMinVer < 0)
			? IconResources.IconImage62
			: IconResources.IconImage63;
		columnStatusPicture.Image = MakeIconTransparent(icon);
	}

	private void ShowLicenseInfo()
	{
		parts.DiameterLabel.Text = AcadLicenseState.HKE;
		// The null and length checks come first, so GetStringLength only sees a non-empty path;
		// otherwise a fixed text is shown.
		if (ProjectGlobals.LICPATH != null && ProjectGlobals.LICPATH.Length > 0 && RebarNative.GetStringLength<string>(ProjectGlobals.LICPATH, 273, 372) > 1)
		{
			parts.CoverLabel.Text = ProjectGlobals.LICPATH;
		}
		else
		{
			parts.CoverLabel.Text = TableTemplate.DecodeString(963052762, null, 4);
		}
		parts.LengthLabel.Text = ProjectGlobals.STILDWG;
		parts.WidthLabel.Text = TableTemplate.DecodeString(963053423, null, 1);

		beamVersionLabel.Text = (string)(object)LayProp.FormatText<string, object, object, object>(TableTemplate.DecodeString(963052744, null, 1), 6, 0, 35, 'ϊ', 1019);
		columnVersionLabel.Text = (string)(object)LayProp.FormatText<string, object, object, object>(TableTemplate.DecodeString(963052747, null, 2), 6, 0, 35, 'ú', 203);
		parts.AngleLabel.Text = (string)(object)LayProp.FormatText<string, object, object, object>(TableTemplate.DecodeString(963052747, null, 2), 6, 0, 14, 'Ț', 555);
		parts.CountLabel.Text = (string)(object)LayProp.FormatText<string, object, object, object>(TableTemplate.DecodeString(963052750, null, 7), 6, 0, 35, 'ď', 318);

		// An empty result for the first drawing version falls back to a fixed text instead of
		// leaving the label blank.
		string firstVersion = (RebarNative.GetStringLength<string>(ProjectGlobals.CurrentProject.FirstDrawingVersion, 669, 760) == 0)
			? RebarNative.DecodeString(22, 5, 312219369, 20)
			: ProjectGlobals.CurrentProject.FirstDrawingVersion;
		firstVersionLabel.Text = firstVersion;
		lastVersionLabel.Text = ProjectGlobals.CurrentProject.LastDrawingVersion;

		// LICDAYS is read as a tick count for DateTime. The difference from now is negative once
		// that moment has passed, and it is used only in the else branch.
		TimeSpan remaining = new DateTime(AcadLicenseState.LICDAYS) - DateTime.Now;
		// With a license path the label shows the expiry as a short date. Without one it shows a
		// countdown; for example, 2 days 3 hours 10 minutes left fills the format with 2, 3 and
		// 10.
		if (ProjectGlobals.LICPATH != null)
		{
			DateTime expiry = new DateTime(AcadLicenseState.LICDAYS);
			remainingTimeLabel.Text = string.Format(TableTemplate.DecodeString(963053366, null, 8), expiry.ToShortDateString());
		}
		else
		{
			remainingTimeLabel.Text = string.Format(EtikTip.DecodeString(1L, 6, 1548111062, typeof(Poz.PozComparers)), remaining.Days, remaining.Hours, remaining.Minutes);
		}
	}

	/// <summary>
	/// The constructor has already run InitializeComponent, so every label and picture these
	/// methods write into exists by the time Load fires.
	/// </summary>
	private void fLisans_Load(object sender, EventArgs e)
	{
		ShowLicenseInfo();
		ShowModuleStatusIcons();
	}

	protected override void Dispose(bool disposing)
	{
		// The HelpToolTip was constructed with this container, so disposing the container also
		// releases the tooltip.
		if (disposing && parts.Components != null)
		{
			parts.Components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// BeginInit and SuspendLayout hold off layout while the controls are sized, placed and nested
	/// into the three group boxes. The form's Load is wired here, and layout resumes only after
	/// every control has been added.
	/// </summary>
	private void InitializeComponent()
	{
		parts.Components = new Container();
		parts.TitleLabel = new Label();
		parts.WidthLabel = new Label();
		beamVersionLabel = new Label();
		beamCaptionLabel = new Label();
		columnVersionLabel = new Label();
		parts.HeightLabel = new Label();
		parts.CountLabel = new Label();
		parts.NameLabel = new Label();
		parts.LogoPicture = new PictureBox();
		beamStatusPicture = new PictureBox();
		columnStatusPicture = new PictureBox();
		parts.PreviewPicture = new PictureBox();
		parts.CloseButton = new Button();
		parts.HelpToolTip = new ToolTip(parts.Components);
		websiteLinkLabel = new LinkLabel();
		remainingTimeLabel = new Label();
		modulesGroup = new GroupBox();
		quantityStatusPicture = new PictureBox();
		parts.AngleLabel = new Label();
		quantityCaptionLabel = new Label();
		parts.OptionsGroup = new GroupBox();
		lastVersionLabel = new Label();
		lastVersionCaptionLabel = new Label();
		firstVersionLabel = new Label();
		parts.ScaleLabel = new Label();
		licenseGroup = new GroupBox();
		parts.LengthLabel = new Label();
		parts.SpacingLabel = new Label();
		parts.CoverLabel = new Label();
		licenseFileCaptionLabel = new Label();
		parts.DiameterLabel = new Label();
		parts.CountValueLabel = new Label();
		((ISupportInitialize)parts.LogoPicture).BeginInit();
		((ISupportInitialize)beamStatusPicture).BeginInit();
		((ISupportInitialize)columnStatusPicture).BeginInit();
		((ISupportInitialize)parts.PreviewPicture).BeginInit();
		modulesGroup.SuspendLayout();
		((ISupportInitialize)quantityStatusPicture).BeginInit();
		parts.OptionsGroup.SuspendLayout();
		licenseGroup.SuspendLayout();
		SuspendLayout();

		parts.TitleLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.TitleLabel.Location = new Point(19, 18);
		parts.TitleLabel.Name = EtikTip.DecodeString(11L, 6, 1548110981, typeof(global::Utils.AksNameMatcher));
		parts.TitleLabel.Size = new Size(110, 20);
		parts.TitleLabel.TabIndex = 0;
		parts.TitleLabel.Text = RebarNative.DecodeString(28, 0, 312219364, 2);
		parts.TitleLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.WidthLabel.Font = new Font(StringTables.DecodeString(1776710090, 'f', 5, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		parts.WidthLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.WidthLabel.Location = new Point(141, 18);
		parts.WidthLabel.Name = RebarNative.DecodeString(10, 6, 312219383, 15);
		parts.WidthLabel.Size = new Size(50, 20);
		parts.WidthLabel.TabIndex = 1;
		parts.WidthLabel.Text = TableTemplate.DecodeString(963052732, null, 1);
		parts.WidthLabel.TextAlign = ContentAlignment.MiddleLeft;

		beamVersionLabel.Font = new Font(StringTables.DecodeString(1776710087, '\n', 8, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		beamVersionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		beamVersionLabel.Location = new Point(141, 45);
		beamVersionLabel.Name = TableTemplate.DecodeString(963052724, null, 7);
		beamVersionLabel.Size = new Size(50, 20);
		beamVersionLabel.TabIndex = 3;
		beamVersionLabel.Text = TableTemplate.DecodeString(963052730, null, 7);
		beamVersionLabel.TextAlign = ContentAlignment.MiddleLeft;

		beamCaptionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		beamCaptionLabel.Location = new Point(19, 45);
		beamCaptionLabel.Name = TableTemplate.DecodeString(963052764, null, 6);
		beamCaptionLabel.Size = new Size(110, 20);
		beamCaptionLabel.TabIndex = 2;
		beamCaptionLabel.Text = TableTemplate.DecodeString(963052722, null, 5);
		beamCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;

		columnVersionLabel.Font = new Font(StringTables.DecodeString(1776710093, 'Ý', 2, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		columnVersionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		columnVersionLabel.Location = new Point(141, 65);
		columnVersionLabel.Name = EtikTip.DecodeString(8L, 8, 1548111031, typeof(Messages));
		columnVersionLabel.Size = new Size(50, 20);
		columnVersionLabel.TabIndex = 5;
		columnVersionLabel.Text = TableTemplate.DecodeString(963052728, null, 5);
		columnVersionLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.HeightLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.HeightLabel.Location = new Point(19, 65);
		parts.HeightLabel.Name = StringTables.DecodeString(1776709795, '\u0019', 3, null);
		parts.HeightLabel.Size = new Size(110, 20);
		parts.HeightLabel.TabIndex = 4;
		parts.HeightLabel.Text = EtikTip.DecodeString(1L, 0, 1548111035, typeof(AttributeTag));
		parts.HeightLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.CountLabel.Font = new Font(StringTables.DecodeString(1776710088, 'È', 7, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		parts.CountLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.CountLabel.Location = new Point(141, 105);
		parts.CountLabel.Name = StringTables.DecodeString(1776709818, 'x', 6, null);
		parts.CountLabel.Size = new Size(50, 20);
		parts.CountLabel.TabIndex = 7;
		parts.CountLabel.Text = TableTemplate.DecodeString(963052733, null, 0);
		parts.CountLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.NameLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.NameLabel.Location = new Point(19, 105);
		parts.NameLabel.Name = EtikTip.DecodeString(10L, 6, 1548111058, typeof(EtikTip));
		parts.NameLabel.Size = new Size(110, 20);
		parts.NameLabel.TabIndex = 6;
		parts.NameLabel.Text = EtikTip.DecodeString(5L, 5, 1548111023, typeof(PositionFinderForm.MatchMode));
		parts.NameLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.LogoPicture.Location = new Point(12, 15);
		parts.LogoPicture.Name = RebarNative.DecodeString(3, 4, 312219273, 25);
		parts.LogoPicture.Size = new Size(32, 32);
		parts.LogoPicture.TabIndex = 8;
		parts.LogoPicture.TabStop = false;

		beamStatusPicture.Location = new Point(197, 45);
		beamStatusPicture.Name = TableTemplate.DecodeString(963052705, null, 7);
		beamStatusPicture.Size = new Size(20, 20);
		beamStatusPicture.TabIndex = 10;
		beamStatusPicture.TabStop = false;

		columnStatusPicture.Location = new Point(197, 65);
		columnStatusPicture.Name = RebarNative.DecodeString(2, 5, 312219276, 11);
		columnStatusPicture.Size = new Size(20, 20);
		columnStatusPicture.TabIndex = 11;
		columnStatusPicture.TabStop = false;

		parts.PreviewPicture.Location = new Point(197, 105);
		parts.PreviewPicture.Name = EtikTip.DecodeString(11L, 7, 1548108639, typeof(DbReacKir));
		parts.PreviewPicture.Size = new Size(20, 20);
		parts.PreviewPicture.TabIndex = 12;
		parts.PreviewPicture.TabStop = false;

		parts.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		parts.CloseButton.DialogResult = DialogResult.OK;
		parts.CloseButton.Location = new Point(297, 428);
		parts.CloseButton.Name = StringTables.DecodeString(1776710484, 'I', 8, null);
		parts.CloseButton.Size = new Size(75, 23);
		parts.CloseButton.TabIndex = 13;
		parts.CloseButton.Text = EtikTip.DecodeString(3L, 3, 1548108630, typeof(FlagState.Ⴗ));
		parts.CloseButton.UseVisualStyleBackColor = true;

		parts.HelpToolTip.AutomaticDelay = 50;
		parts.HelpToolTip.AutoPopDelay = 5000;
		parts.HelpToolTip.InitialDelay = 50;
		parts.HelpToolTip.ReshowDelay = 10;

		websiteLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		websiteLinkLabel.Location = new Point(12, 429);
		websiteLinkLabel.Name = EtikTip.DecodeString(3L, 2, 1548108623, typeof(DicHelpers));
		websiteLinkLabel.Size = new Size(181, 20);
		websiteLinkLabel.TabIndex = 14;
		websiteLinkLabel.TabStop = true;
		websiteLinkLabel.Text = TableTemplate.DecodeString(963052701, null, 6);
		websiteLinkLabel.TextAlign = ContentAlignment.MiddleLeft;

		remainingTimeLabel.Location = new Point(50, 12);
		remainingTimeLabel.Name = RebarNative.DecodeString(31, 6, 312219266, 16);
		remainingTimeLabel.Size = new Size(224, 38);
		remainingTimeLabel.TabIndex = 15;
		remainingTimeLabel.Text = EtikTip.DecodeString(15L, 3, 1548108613, typeof(DimensionTranslator));
		remainingTimeLabel.TextAlign = ContentAlignment.MiddleLeft;

		modulesGroup.Controls.Add(quantityStatusPicture);
		modulesGroup.Controls.Add(parts.AngleLabel);
		modulesGroup.Controls.Add(quantityCaptionLabel);
		modulesGroup.Controls.Add(parts.PreviewPicture);
		modulesGroup.Controls.Add(columnStatusPicture);
		modulesGroup.Controls.Add(beamStatusPicture);
		modulesGroup.Controls.Add(parts.CountLabel);
		modulesGroup.Controls.Add(parts.NameLabel);
		modulesGroup.Controls.Add(columnVersionLabel);
		modulesGroup.Controls.Add(parts.HeightLabel);
		modulesGroup.Controls.Add(beamVersionLabel);
		modulesGroup.Controls.Add(beamCaptionLabel);
		modulesGroup.Controls.Add(parts.WidthLabel);
		modulesGroup.Controls.Add(parts.TitleLabel);
		modulesGroup.Location = new Point(12, 203);
		modulesGroup.Name = RebarNative.DecodeString(21, 6, 312219269, 25);
		modulesGroup.Size = new Size(360, 141);
		modulesGroup.TabIndex = 16;
		modulesGroup.TabStop = false;
		modulesGroup.Text = StringTables.DecodeString(1776710466, '9', 3, null);

		quantityStatusPicture.Location = new Point(197, 85);
		quantityStatusPicture.Name = EtikTip.DecodeString(1L, 3, 1548110905, typeof(PositionFinderForm.GapTextFilter));
		quantityStatusPicture.Size = new Size(20, 20);
		quantityStatusPicture.TabIndex = 15;
		quantityStatusPicture.TabStop = false;

		parts.AngleLabel.Font = new Font(StringTables.DecodeString(1776710094, 'T', 1, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		parts.AngleLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.AngleLabel.Location = new Point(141, 85);
		parts.AngleLabel.Name = StringTables.DecodeString(1776709812, 'Á', 7, null);
		parts.AngleLabel.Size = new Size(50, 20);
		parts.AngleLabel.TabIndex = 14;
		parts.AngleLabel.Text = TableTemplate.DecodeString(963052731, null, 6);
		parts.AngleLabel.TextAlign = ContentAlignment.MiddleLeft;

		quantityCaptionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		quantityCaptionLabel.Location = new Point(19, 85);
		quantityCaptionLabel.Name = StringTables.DecodeString(1776709773, 'D', 8, null);
		quantityCaptionLabel.Size = new Size(110, 20);
		quantityCaptionLabel.TabIndex = 13;
		quantityCaptionLabel.Text = RebarNative.DecodeString(9, 6, 312219288, 13);
		quantityCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.OptionsGroup.Controls.Add(lastVersionLabel);
		parts.OptionsGroup.Controls.Add(lastVersionCaptionLabel);
		parts.OptionsGroup.Controls.Add(firstVersionLabel);
		parts.OptionsGroup.Controls.Add(parts.ScaleLabel);
		parts.OptionsGroup.Location = new Point(12, 350);
		parts.OptionsGroup.Name = TableTemplate.DecodeString(963052687, null, 0);
		parts.OptionsGroup.Size = new Size(360, 72);
		parts.OptionsGroup.TabIndex = 17;
		parts.OptionsGroup.TabStop = false;
		parts.OptionsGroup.Text = EtikTip.DecodeString(7L, 7, 1548108664, typeof(PositionFinderForm.QuantityFilter));

		lastVersionLabel.Font = new Font(StringTables.DecodeString(1776710093, '1', 2, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		lastVersionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		lastVersionLabel.Location = new Point(141, 40);
		lastVersionLabel.Name = StringTables.DecodeString(1776710473, 'p', 4, null);
		lastVersionLabel.Size = new Size(50, 20);
		lastVersionLabel.TabIndex = 16;
		lastVersionLabel.Text = TableTemplate.DecodeString(963052725, null, 8);
		lastVersionLabel.TextAlign = ContentAlignment.MiddleLeft;

		lastVersionCaptionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		lastVersionCaptionLabel.Location = new Point(19, 40);
		lastVersionCaptionLabel.Name = EtikTip.DecodeString(8L, 8, 1548110904, typeof(PositionFinderForm.NameFilter));
		lastVersionCaptionLabel.Size = new Size(110, 20);
		lastVersionCaptionLabel.TabIndex = 15;
		lastVersionCaptionLabel.Text = StringTables.DecodeString(1776710518, 'ª', 0, null);
		lastVersionCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;

		firstVersionLabel.Font = new Font(StringTables.DecodeString(1776710088, 'E', 7, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		firstVersionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		firstVersionLabel.Location = new Point(141, 20);
		firstVersionLabel.Name = RebarNative.DecodeString(12, 8, 312219346, 18);
		firstVersionLabel.Size = new Size(50, 20);
		firstVersionLabel.TabIndex = 14;
		firstVersionLabel.Text = TableTemplate.DecodeString(963052729, null, 4);
		firstVersionLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.ScaleLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.ScaleLabel.Location = new Point(19, 20);
		parts.ScaleLabel.Name = EtikTip.DecodeString(8L, 4, 1548110899, typeof(ModifyEx));
		parts.ScaleLabel.Size = new Size(110, 20);
		parts.ScaleLabel.TabIndex = 13;
		parts.ScaleLabel.Text = RebarNative.DecodeString(9, 8, 312219302, 28);
		parts.ScaleLabel.TextAlign = ContentAlignment.MiddleLeft;

		licenseGroup.Controls.Add(parts.LengthLabel);
		licenseGroup.Controls.Add(parts.SpacingLabel);
		licenseGroup.Controls.Add(parts.CoverLabel);
		licenseGroup.Controls.Add(licenseFileCaptionLabel);
		licenseGroup.Controls.Add(parts.DiameterLabel);
		licenseGroup.Controls.Add(parts.CountValueLabel);
		licenseGroup.Location = new Point(12, 53);
		licenseGroup.Name = StringTables.DecodeString(1776709760, 'x', 0, null);
		licenseGroup.Size = new Size(360, 144);
		licenseGroup.TabIndex = 18;
		licenseGroup.TabStop = false;
		licenseGroup.Text = TableTemplate.DecodeString(963052672, null, 4);

		parts.LengthLabel.AutoEllipsis = true;
		parts.LengthLabel.Font = new Font(StringTables.DecodeString(1776710091, 'g', 4, null), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
		parts.LengthLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.LengthLabel.Location = new Point(19, 96);
		parts.LengthLabel.Name = TableTemplate.DecodeString(963052567, null, 0);
		parts.LengthLabel.Size = new Size(335, 20);
		parts.LengthLabel.TabIndex = 21;
		parts.LengthLabel.Text = TableTemplate.DecodeString(963052731, null, 6);
		parts.LengthLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.SpacingLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.SpacingLabel.Location = new Point(19, 76);
		parts.SpacingLabel.Name = StringTables.DecodeString(1776709774, 'c', 0, null);
		parts.SpacingLabel.Size = new Size(110, 20);
		parts.SpacingLabel.TabIndex = 20;
		parts.SpacingLabel.Text = TableTemplate.DecodeString(963054463, null, 0);
		parts.SpacingLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.CoverLabel.AutoEllipsis = true;
		parts.CoverLabel.Font = new Font(StringTables.DecodeString(1776710095, 'l', 0, null), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 162);
		parts.CoverLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.CoverLabel.Location = new Point(19, 56);
		parts.CoverLabel.Name = TableTemplate.DecodeString(963052552, null, 4);
		parts.CoverLabel.Size = new Size(335, 20);
		parts.CoverLabel.TabIndex = 19;
		parts.CoverLabel.Text = TableTemplate.DecodeString(963052728, null, 5);
		parts.CoverLabel.TextAlign = ContentAlignment.MiddleLeft;

		licenseFileCaptionLabel.ImageAlign = ContentAlignment.MiddleLeft;
		licenseFileCaptionLabel.Location = new Point(19, 36);
		licenseFileCaptionLabel.Name = EtikTip.DecodeString(12L, 7, 1548108649, typeof(LicenseMessages));
		licenseFileCaptionLabel.Size = new Size(110, 20);
		licenseFileCaptionLabel.TabIndex = 18;
		licenseFileCaptionLabel.Text = StringTables.DecodeString(1776710506, 'Á', 1, null);
		licenseFileCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.DiameterLabel.Font = new Font(StringTables.DecodeString(1776710088, 'M', 7, null), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 162);
		parts.DiameterLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.DiameterLabel.Location = new Point(141, 16);
		parts.DiameterLabel.Name = RebarNative.DecodeString(29, 1, 312219316, 13);
		parts.DiameterLabel.Size = new Size(213, 20);
		parts.DiameterLabel.TabIndex = 17;
		parts.DiameterLabel.Text = TableTemplate.DecodeString(963052733, null, 0);
		parts.DiameterLabel.TextAlign = ContentAlignment.MiddleLeft;

		parts.CountValueLabel.ImageAlign = ContentAlignment.MiddleLeft;
		parts.CountValueLabel.Location = new Point(19, 16);
		parts.CountValueLabel.Name = EtikTip.DecodeString(2L, 7, 1548108652, typeof(Pliner));
		parts.CountValueLabel.Size = new Size(110, 20);
		parts.CountValueLabel.TabIndex = 16;
		parts.CountValueLabel.Text = RebarNative.DecodeString(17, 8, 312219320, 30);
		parts.CountValueLabel.TextAlign = ContentAlignment.MiddleLeft;

		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(384, 461);
		base.Controls.Add(licenseGroup);
		base.Controls.Add(parts.OptionsGroup);
		base.Controls.Add(modulesGroup);
		base.Controls.Add(remainingTimeLabel);
		base.Controls.Add(websiteLinkLabel);
		base.Controls.Add(parts.CloseButton);
		base.Controls.Add(parts.LogoPicture);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringTables.DecodeString(1776710428, '\0', 4, null);
		base.StartPosition = FormStartPosition.CenterScreen;
		base.Text = StringTables.DecodeString(1776710405, '#', 3, null);
		base.Load += fLisans_Load;
		((ISupportInitialize)parts.LogoPicture).EndInit();
		((ISupportInitialize)beamStatusPicture).EndInit();
		((ISupportInitialize)columnStatusPicture).EndInit();
		((ISupportInitialize)parts.PreviewPicture).EndInit();
		modulesGroup.ResumeLayout(false);
		((ISupportInitialize)quantityStatusPicture).EndInit();
		parts.OptionsGroup.ResumeLayout(false);
		licenseGroup.ResumeLayout(false);
		ResumeLayout(false);
	}

	[SecuritySafeCritical]
	internal static Vector2d GetAxisVector(int key1, int key2)
	{
		return Vector2d.XAxis;
	}

	[SecuritySafeCritical]
	internal static void SetChildValue<T0>(T0 donati, long value, int key1, short key2) where T0 : Donati
	{
		// The XOR of the keys minus 126 chooses the child. For example, key1 0 and key2 127 give
		// 127 - 126 = 1, which selects Child2; any result other than 0, 1 or 2 leaves the object
		// unchanged.
		switch ((key2 ^ key1) - 126)
		{
		case 0:
			donati.Child1 = value;
			break;
		case 1:
			donati.Child2 = value;
			break;
		case 2:
			donati.Child3 = value;
			break;
		}
	}

	[SecuritySafeCritical]
	internal static string FormatValue<T0>(ref double value, T0 format, short key1, short key2) where T0 : class
	{
		// The format must be a string or null, because the cast throws for any other class. A null
		// format gives the general numeric format.
		return value.ToString((string)(object)format);
	}

	[SecuritySafeCritical]
	internal static uint GetRebarProperty<T0>(T0 donati, char key1, short key2) where T0 : Donati
	{
		// A char key takes part as its code point: key1 '0' (48) with key2 2 gives 48 ^ 2 = 50,
		// and 50 - 50 = 0, which selects B3F. Any result outside 0 to 4 returns 0.
		switch ((key2 ^ key1) - 50)
		{
		case 0:
			return donati.B3F;
		case 1:
			return donati.B4F;
		case 2:
			return donati.B8F;
		case 3:
			return donati.Dia;
		case 4:
			return donati.BenzerAdet;
		default:
			return 0u;
		}
	}

	[SecuritySafeCritical]
	internal static void SetAnchor<T0>(T0 control, AnchorStyles anchor, short key1, int key2) where T0 : Control
	{
		control.Anchor = anchor;
	}

	[SecuritySafeCritical]
	internal static void SetResizable<T0>(T0 band, DataGridViewTriState resizable, short key1, char key2) where T0 : DataGridViewBand
	{
		band.Resizable = resizable;
	}

	[SecuritySafeCritical]
	internal static void SetDefaultValue<T0, T1>(T1 options, T0 value, short key1, char key2) where T0 : class where T1 : PromptStringOptions
	{
		options.DefaultValue = (string)(object)value;
	}

	[SecuritySafeCritical]
	internal static void SelectAllText<T0>(T0 textBox, char key1, char key2) where T0 : TextBoxBase
	{
		textBox.SelectAll();
	}

	[SecuritySafeCritical]
	internal static void SetSortMode<T0>(T0 column, DataGridViewColumnSortMode sortMode, short key1, int key2) where T0 : DataGridViewTextBoxColumn
	{
		column.SortMode = sortMode;
	}

	[SecuritySafeCritical]
	internal static void SetUseDefaultValue<T0>(T0 options, bool useDefault, short key1, short key2) where T0 : PromptAngleOptions
	{
		options.UseDefaultValue = useDefault;
	}

	[SecuritySafeCritical]
	internal static void SetCellText<T0, T1>(T1 cell, T0 text, int key1, char key2) where T0 : class where T1 : AcadCell
	{
		cell.TextString = (string)(object)text;
	}

	[SecuritySafeCritical]
	internal static string ConcatStrings<T0, T1, T2>(T1 first, T0 second, T2 third, short key1, short key2) where T0 : class where T1 : class where T2 : class
	{
		// string.Concat treats a null argument as empty, so nulls never throw here.
		return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
	}

	[SecuritySafeCritical]
	internal static TimeSpan ToTimeSpan(double days, char key1, char key2)
	{
		// The day count may be fractional: 1.5 gives one day and twelve hours.
		return TimeSpan.FromDays(days);
	}

	[SecuritySafeCritical]
	internal static double GetElevation<T0>(T0 polyline, char key1, int key2) where T0 : AcadPolyline
	{
		return polyline.Elevation;
	}

	[SecuritySafeCritical]
	internal static string GetGonText<T0>(T0 balloon, int index, char key1, short key2) where T0 : Balon
	{
		// Calls the indexed GonTxt accessor of the balloon with the given index.
		return balloon.get_GonTxt(index);
	}

	/// <summary>
	/// The rectangle is passed by reference, so reading Top does not copy it.
	/// </summary>
	[SecuritySafeCritical]
	internal static int GetTop(ref Rectangle rectangle, short key1, char key2)
	{
		return rectangle.Top;
	}

	[SecuritySafeCritical]
	internal static object GetSelectedItem<T0>(T0 listBox, short key1, char key2) where T0 : ListBox
	{
		return listBox.SelectedItem;
	}

	[SecuritySafeCritical]
	internal static bool AreAssembliesEqual<T0, T1>(T0 first, T1 second, char key1, short key2) where T0 : Assembly where T1 : Assembly
	{
		return (Assembly)first != (Assembly)second;
	}

	[SecuritySafeCritical]
	internal static string GetFileName<T0>(T0 database, int key1, int key2) where T0 : AcadDatabase
	{
		return database.Filename;
	}
}
