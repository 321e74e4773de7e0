/*
 * Builds the preview image for the form, readies button icons and combo lists, and lets the user
 * pick an entity in the active AutoCAD drawing to fill the form's fields. ShowPreview makes a
 * fresh 220×119 bitmap and either draws the dimension diagram through DrawDiagram or a watermark,
 * then shows it in PreviewPicture. PickEntity limits the prompt to lines, polylines and Donati
 * entities, then hands the picked ObjectId to a loader chosen by its runtime class. LoadFields
 * copies a CDemir's labels into text boxes, as many as its BkmSay count allows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using App.Icons;
using LANTAVO.Main;
using Braviro.Rebar;
#pragma warning disable IDE1006, IDE0090, IDE0060
namespace LANTAVO.DemMetraj
{
	public partial class fBalon: Form
	{
		/// <summary>
		/// Draws a horizontal line from (20,60) to (200,60) with an arrowhead at each end, then
		/// centers two texts on x = 110, the midpoint of 20 and 200.
		/// </summary>
		private void DrawDiagram(Bitmap b)
		{
			Graphics graphics = Graphics.FromImage(b);
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			Pen pen = new(Color.Lavender, 2);
			List<Point> points = new();
			points.Add(new Point(20, 60));
			points.Add(new Point(200, 60));
			graphics.DrawLines(pen, points.ToArray());
			points.Clear();
			pen.Width = 1;
			// Each arrowhead is an open chevron whose arms reach 10 px back along the line and 5
			// px above and below it.
			points.Add(new Point(30, 65));
			points.Add(new Point(20, 60));
			points.Add(new Point(30, 55));
			graphics.DrawLines(pen, points.ToArray());
			points.Clear();
			points.Add(new Point(190, 65));
			points.Add(new Point(200, 60));
			points.Add(new Point(190, 55));
			graphics.DrawLines(pen, points.ToArray());
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			SolidBrush brush = new(Color.FromArgb(0, 0, 255));
			StringFormat format = new();
			format.Alignment = StringAlignment.Center;
			// With LineAlignment Far, the text's bottom edge sits on y = 60, so the summary
			// appears above the line.
			format.LineAlignment = StringAlignment.Far;
			Font font = new("Arial", 12, FontStyle.Regular);
			graphics.DrawString(BuildSummaryText(), font, brush, 110, 60, format);
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			font = new Font("Arial", 10, FontStyle.Regular); brush.Color = Color.Lavender;
			// Switching to Near puts the top of the GapEx text at y = 60, so it appears just below
			// the line at the same x.
			format.LineAlignment = StringAlignment.Near;
			graphics.DrawString(Source.GapEx.Text, font, brush, 110, 60, format);
		}
		/// <summary>
		/// When IsReady is true but MultipleRadio is unchecked, the preview is an empty bitmap,
		/// since neither drawing method runs.
		/// </summary>
		private void ShowPreview()
		{
			Bitmap bitmap = new Bitmap(220, 119);
			if (IsReady)
			{
				if (placement.MultipleRadio.Checked)
				{
					DrawDiagram(bitmap);
				}
			}
			else
			{
				DrawWatermark(bitmap);
			}
			placement.PreviewPicture.Image = (Image)bitmap;
		}
		/// <summary>
		/// Event-handler signature; both arguments are ignored.
		/// </summary>
		private void ResetIndex(object b, EventArgs h)
		{
			// Proposes the number after the last one returned by Poz.getLast, e.g. 14 gives
			// 15.
			int next = Poz.getLast() + 1;
			placement.DescriptionBox.Text = next.ToString();
			// Focus lets the user overwrite the proposed number right away.
			placement.DescriptionBox.Focus();
		}
		/// <summary>
		/// For each button or picture image, the color of its top-left pixel becomes transparent,
		/// changing the bitmap held by that control in place. Every image must be a Bitmap. A null
		/// image makes GetPixel throw.
		/// </summary>
		private void SetButtonImages()
		{
			Bitmap iconImage = (Bitmap)placement.IconPicture.Image;
			iconImage.MakeTransparent(iconImage.GetPixel(0, 0));
			Bitmap previewImage = (Bitmap)pictureBoxShape.BackgroundImage;
			previewImage.MakeTransparent(previewImage.GetPixel(0, 0));
			Bitmap deleteImage = (Bitmap)placement.DeleteButton.BackgroundImage;
			deleteImage.MakeTransparent(deleteImage.GetPixel(0, 0));
			Bitmap moveDownImage = (Bitmap)placement.MoveDownButton.BackgroundImage;
			moveDownImage.MakeTransparent(moveDownImage.GetPixel(0, 0));
			Bitmap confirmImage = (Bitmap)buttonSizeC.BackgroundImage;
			confirmImage.MakeTransparent(confirmImage.GetPixel(0, 0));
			Bitmap moveUpImage = (Bitmap)placement.MoveUpButton.BackgroundImage;
			moveUpImage.MakeTransparent(moveUpImage.GetPixel(0, 0));
			Bitmap formClearImage = (Bitmap)placement.ClearButton.BackgroundImage;
			formClearImage.MakeTransparent(formClearImage.GetPixel(0, 0));
			Bitmap previewButtonImage = (Bitmap)placement.PreviewButton.BackgroundImage;
			previewButtonImage.MakeTransparent(previewButtonImage.GetPixel(0, 0));
			Bitmap styleImage = (Bitmap)placement.StyleButton.BackgroundImage;
			styleImage.MakeTransparent(styleImage.GetPixel(0, 0));
			Bitmap secondSideImage = (Bitmap)buttonSizeH.BackgroundImage;
			secondSideImage.MakeTransparent(secondSideImage.GetPixel(0, 0));
			Bitmap secondActionImage = (Bitmap)buttonY1.BackgroundImage;
			secondActionImage.MakeTransparent(secondActionImage.GetPixel(0, 0));
			Bitmap closeImage = (Bitmap)placement.CloseButton.BackgroundImage;
			closeImage.MakeTransparent(closeImage.GetPixel(0, 0));
			Bitmap image = (Bitmap)placement.ResetButton.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
			Bitmap otherImage = (Bitmap)placement.ApplyButton.BackgroundImage;
			otherImage.MakeTransparent(otherImage.GetPixel(0, 0));
			Bitmap browseImage = (Bitmap)placement.BrowseButton.BackgroundImage;
			browseImage.MakeTransparent(browseImage.GetPixel(0, 0));
			image = (Bitmap)buttonSizeD.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
			otherImage = (Bitmap)buttonSizeE.BackgroundImage;
			otherImage.MakeTransparent(otherImage.GetPixel(0, 0));
			image = (Bitmap)buttonSizeF.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
			image = (Bitmap)buttonSizeG.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
			image = (Bitmap)placement.HelpButton.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
			image = (Bitmap)buttonY1Extra.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
			image = (Bitmap)buttonY2.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
			image = (Bitmap)buttonAux1.BackgroundImage;
			image.MakeTransparent(image.GetPixel(0, 0));
		}
		/// <summary>
		/// Appends without clearing, so a second call adds each label again.
		/// </summary>
		private void FillComboBox()
		{
			String[] labels = LocalizedLabels.METBAL;
			for (int index = 0; index<labels.Length; index++)
			{
				comboBoxPozs.Items.Add(labels[index]);
			}
		}
		/// <summary>
		/// Clears first, then adds one entry per key of ProjectGlobals.DDIAS, formatted with the
		/// key as the {0} argument.
		/// </summary>
		private void RefreshList()
		{
			placement.StyleCombo.Items.Clear();
			foreach (var entry  in ProjectGlobals.DDIAS)
			{
				var text = string.Format(EtikTip.DecodeString(6L, 1, 1548111478, typeof(RebarNative)), entry.Key);
				placement.StyleCombo.Items.Add((string)text);
			}
		}		
		/// <summary>
		/// Returns exactly what Utils.PickEntityOfTypes returns. Through ref, that call can replace
		/// b.
		/// </summary>
		private bool IsSupportedEntity(ref ObjectId b)
		{
			if (Utils.PickEntityOfTypes(ref b)==false)
			{
				return false;
			}
			return true;
		}
		private bool PickEntity()
		{
			PromptEntityOptions _SeçenekleriHazirla = new(RebarNative.DecodeString(7, 0, 312221601, 16));
			// Entities on locked layers can still be picked.
			_SeçenekleriHazirla.AllowObjectOnLockedLayer = true;
			_SeçenekleriHazirla.SetRejectMessage ( EtikTip.DecodeString(0L, 4, 1548109906, typeof(StructuralRole)));  
			// With exact matching set to true, subclasses of these types are rejected by the
			// prompt.
			_SeçenekleriHazirla.AddAllowedClass(typeof(Line), true);  
			_SeçenekleriHazirla.AddAllowedClass(typeof(Polyline), true);
			_SeçenekleriHazirla.AddAllowedClass(typeof(Donati),true);
			PromptEntityResult _KoprulenenSecenegiSor= Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.GetEntity(_SeçenekleriHazirla);
			// Any status other than OK, such as a cancelled prompt, returns false without touching
			// the form.
			if (_KoprulenenSecenegiSor.Status != PromptStatus.OK) { return false; }
			else
			{
				// The branch is chosen by comparing runtime class names. A picked entity matching
				// none of the three names falls through and returns true.
				if (_KoprulenenSecenegiSor.ObjectId.ObjectClass.Name==RXObject.GetClass(typeof(Line)).Name)
				{
					return ReadLineLength(_KoprulenenSecenegiSor.ObjectId);
				}
				else if (_KoprulenenSecenegiSor.ObjectId.ObjectClass.Name == RXObject.GetClass(typeof(Donati)).Name)
				{
					return LoadFields(_KoprulenenSecenegiSor.ObjectId);
				}
				else if (_KoprulenenSecenegiSor.ObjectId.ObjectClass.Name == RXObject.GetClass(typeof(Polyline)).Name)
				{
					return FillDimensionBoxes(_KoprulenenSecenegiSor.ObjectId);
				}
			}
			return true;
		}
		/// <summary>
		/// Returns false only when the Donati cannot be read into a CDemir. BkmSay decides how many
		/// labels are copied. With BkmSay = 3, only NoteBox, RotationBox and ScaleBox are set.
		/// Fields beyond the count keep their old text, and a count of 0 sets nothing but still
		/// returns true.
		/// </summary>
		private bool LoadFields(ObjectId b)
		{
			CDemir demir = new CDemir();
			if (Utils.dmrFromDonati(b, ref demir)==false)
			{
				return false;
			}
			if (demir.BkmSay>=1)
			{
				placement.NoteBox.Text =demir.LabelA;
			}
			if(demir.BkmSay>=2)
			{
				placement.RotationBox.Text = demir.LabelB;
			}
			if (demir.BkmSay>=3)
			{
				placement.ScaleBox.Text = demir.LabelC;
			}
			if (demir.BkmSay>=4)
			{
				textBoxLabelD.Text = demir.LabelD;
			}
			if (demir.BkmSay>=5)
			{
				textBoxLabelE.Text = demir.LabelE;
			}
			if (demir.BkmSay>=6)
			{
				placement.LayerBox.Text = demir.LabelF;
			}
			if (demir.BkmSay>=7)
			{
				textBoxLabelG.Text = demir.LabelG;
			}
			if (demir.BkmSay>=8)
			{
				placement.StyleBox.Text = demir.LabelH;
			}

			// Reaching here means the entity was read, even if no labels were copied.
			return true;
		}
	}
}
#pragma warning restore IDE1006, IDE0090, IDE0060
