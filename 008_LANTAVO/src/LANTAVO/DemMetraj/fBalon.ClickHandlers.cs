/*
 * Click handlers for the form, most of which follow one sequence: call ReadInputs, and if it
 * returns true, recompute the shared Source with Poz.calcLen and refresh with ShowDisplayValues;
 * if it returns false, call ShowPreview instead. The pick handlers first get a number from the
 * drawing through EtikTip.PickLength or Utils.dwgGetLength and write it into one text box, so that
 * the following ReadInputs sees the new text. A non-positive picked value ends a handler before
 * any text box changes. The measure handler also derives a count from a measured length and the
 * gap range, and stores the measured endpoints in placement. Dirty and IsReady are form state that
 * these handlers set along the way.
 */
using System;
using System.Windows.Forms;
using App.Icons;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
	public partial class fBalon : Form
	{
		/// <summary>
		/// Source is recalculated only after ReadInputs accepts the input; when it does not,
		/// ShowPreview runs and Source keeps its previous values.
		/// </summary>
		private void OnOkClick(object sender, EventArgs e)
		{
			if (!ReadInputs())
			{
				ShowPreview();
			}
			else
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		/// <summary>
		/// Same body as OnOkClick.
		/// </summary>
		private void OnRecalcClick(object sender, EventArgs e)
		{
			if (!ReadInputs())
			{
				ShowPreview();
			}
			else
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		/// <summary>
		/// Same body as OnOkClick.
		/// </summary>
		private void OnConfirmClick(object sender, EventArgs e)
		{
			if (!ReadInputs())
			{
				ShowPreview();
			}
			else
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnResetClick(object sender, EventArgs e)
		{
			// The result of ReadInputs is ignored here, so ShowPreview runs either way and Source
			// is never recalculated.
			ReadInputs();
			ShowPreview();
		}

		private void OnClearClick(object sender, EventArgs e)
		{
			ReadInputs();
			ShowPreview();
		}

		private void OnPreviewClick(object sender, EventArgs e)
		{
			if (!ReadInputs())
			{
				ShowPreview();
				return;
			}
			// Reached only with accepted input; the early return above leaves the shape picture
			// box and Source untouched when input is rejected.
			BalloonPlacementJig.SetControlVisible(pictureBoxShape, false, 677, 720);
			Poz.calcLen(ref Source);
			ShowDisplayValues();
		}

		private void OnMeasureClick(object sender, EventArgs e)
		{
			// gap is filled by evalGapText through ref. Multiplier is preset to 1, so it holds 1
			// unless the parser sets it.
			SBoyut gap = default(SBoyut);
			gap.Multiplier = 1;
			BalloonPlacementJig.SetControlVisible(pictureBoxShape, false, 496, 389);
			// Dirty stays false on every early return and becomes true only after the count, the
			// endpoints and the inputs are all accepted below.
			Dirty = false;
			if (!Utils.evalGapText(textBoxGap, ref gap))
			{
				StringTables.ShowMessage(EtikTip.DecodeString(11L, 3, 1548111526, typeof(FlagState)), 'ˀ', 644);
				// On an unparsable gap the handler reports the error, places the message beside
				// textBoxGap, marks the form not ready and stops before any measuring.
				PlaceBesideControl(textBoxGap);
				IsReady = false;
				UpdateGapState();
				return;
			}
			IsReady = true;
			UpdateGapState();
			// The spacing is the midpoint of the gap range, truncated; for example, Min 150 and
			// Max 200 give 175.
			int spacing = (int)((gap.Max + gap.Min) / 2.0);
			IconResources.SetControlVisible(this, '\u035F', 822);
			double length = 0.0;
			Point3d startPoint;
			Point3d endPoint;
			// Both points start from the same origin value; dwgGetLength overwrites them by ref
			// when the measurement succeeds.
			startPoint = endPoint = BlockPlacementJig.OriginPoint(295, 312);
			if (!Utils.dwgGetLength(ref length, ref startPoint, ref endPoint))
			{
				IconResources.SetControlVisible(this, 'ô', 158);
				return;
			}
			if (length <= 0.0)
			{
				IconResources.SetControlVisible(this, '\u001e', 116);
				return;
			}
			IconResources.SetControlVisible(this, 'Ɋ', 544);
			// Rounds half up the number of spacings that fit, then adds one. For example, length
			// 1000 with spacing 175 gives 5.71 + 0.5 = 6.21, truncated to 6, then incremented to
			// 7.
			int count = (int)(length / spacing + 0.5);
			count++;
			// The count goes through WidthBox as text, so ReadInputs validates it like typed
			// input.
			placement.WidthBox.Text = count.ToString();
			if (!ReadInputs())
			{
				return;
			}
			Dirty = true;
			// The endpoints are stored only once ReadInputs has accepted the new count.
			placement.StartPoint = startPoint;
			placement.EndPoint = endPoint;
			Poz.calcLen(ref Source);
			ShowDisplayValues();
		}

		private void OnSelectTypeClick(object sender, EventArgs e)
		{
			Form dialog = new fDemirTip();
			if (fChangeProp.ShowModalDialog(dialog, this, 633, 616) == DialogResult.OK)
			{
				// Source is reset before the new PozType is assigned, so the chosen type is
				// applied to freshly reset values rather than the previous ones.
				ResetSource();
				Source.PozType = (dialog as fDemirTip).TIP;
				RefreshAll();
			}
		}

		private void OnComputeLengthClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'ˏ', 678);
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(237, '©'), EtikTip.DecodeString(15L, 4, 1548111182, typeof(Metraj.ColumnContext)), 664, 740);
			// Zero or negative means no usable pick; the handler stops without touching NoteBox.
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, 'Ũ', 258);
				return;
			}
			IconResources.SetControlVisible(this, 'Ď', 356);
			// The cast truncates toward zero, so a pick of 249.8 is written as 249.
			int rounded = (int)value;
			placement.NoteBox.Text = rounded.ToString();
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnComputeGapClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'ʩ', 704);
			// Same pick, truncate and recalculate pattern, writing into RotationBox.
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(260, 'ŀ'), EtikTip.DecodeString(11L, 4, 1548111182, typeof(BalloonPlacementJig)), 937, 981);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, 'ɽ', 535);
				return;
			}
			IconResources.SetControlVisible(this, 'c', 9);
			int rounded = (int)value;
			placement.RotationBox.Text = rounded.ToString();
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnComputeWidthClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, '\u0322', 843);
			// Same pattern, writing into textBoxLabelD.
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(549, 'ɡ'), EtikTip.DecodeString(8L, 2, 1548111176, typeof(fBalon)), 77, 49);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, '˄', 686);
				return;
			}
			IconResources.SetControlVisible(this, 'ɂ', 552);
			int rounded = (int)value;
			textBoxLabelD.Text = rounded.ToString();
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnComputeDepthClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'ȼ', 597);
			// Same pattern, writing into textBoxLabelE.
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(871, '\u0323'), EtikTip.DecodeString(6L, 4, 1548111182, typeof(RebarMessages)), 781, 881);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, 'ą', 367);
				return;
			}
			IconResources.SetControlVisible(this, 'Ä', 174);
			int rounded = (int)value;
			textBoxLabelE.Text = rounded.ToString();
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnComputeOffsetClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'ǋ', 418);
			// Same pattern, writing into placement.LayerBox.
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(426, 'Ǯ'), EtikTip.DecodeString(12L, 8, 1548111170, typeof(ProjectGlobals)), 731, 679);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, 'ő', 315);
				return;
			}
			IconResources.SetControlVisible(this, 'Ĳ', 344);
			int rounded = (int)value;
			placement.LayerBox.Text = rounded.ToString();
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnComputeSpanClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'q', 24);
			// Same pattern, writing into textBoxLabelG.
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(549, 'ɡ'), EtikTip.DecodeString(5L, 5, 1548111183, typeof(DwgRole)), 842, 822);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, 'ι', 979);
				return;
			}
			IconResources.SetControlVisible(this, '\u034B', 801);
			int rounded = (int)value;
			textBoxLabelG.Text = rounded.ToString();
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnComputeRadiusClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'ο', 982);
			// Same pattern, writing into placement.StyleBox.
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(498, 'ƶ'), EtikTip.DecodeString(4L, 5, 1548111183, typeof(dpTextStyle)), 320, 316);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, 'Ν', 1015);
				return;
			}
			IconResources.SetControlVisible(this, '˛', 689);
			int rounded = (int)value;
			placement.StyleBox.Text = rounded.ToString();
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}

		private void OnComputeAngleClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, '¯', 198);
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(746, 'ʮ'), EtikTip.DecodeString(5L, 2, 1548111176, typeof(Metraj.LoopState)), 46, 82);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, 'ȴ', 606);
				return;
			}
			IconResources.SetControlVisible(this, '\u0342', 808);
			int rounded = (int)value;
			textBoxY1.Text = rounded.ToString();
			// Unlike the handlers above, this one does not call Poz.calcLen, so ShowDisplayValues
			// shows Source without recomputing it from the new textBoxY1 value.
			if (ReadInputs())
			{
				ShowDisplayValues();
			}
		}

		private void OnComputeCountClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'Ǫ', 387);
			double value = EtikTip.PickLength(Numerator.GetCurrentEditor(662, '˒'), EtikTip.DecodeString(13L, 2, 1548111176, typeof(AttributeTag)), 726, 682);
			if (value <= 0.0)
			{
				IconResources.SetControlVisible(this, '˴', 670);
				return;
			}
			IconResources.SetControlVisible(this, '˄', 686);
			int rounded = (int)value;
			textBoxY2.Text = rounded.ToString();
			// As with textBoxY1, no Poz.calcLen runs before the display refresh.
			if (ReadInputs())
			{
				ShowDisplayValues();
			}
		}

		private void OnComputeTotalClick(object sender, EventArgs e)
		{
			IconResources.SetControlVisible(this, 'ǀ', 425);
			// Two lengths are picked in turn; the second call receives first as its second
			// argument, and either non-positive result ends the handler.
			double first = Utils.dwgGetLength(RebarNative.DecodeString(31, 4, 312220121, 3), 0.0);
			if (first <= 0.0)
			{
				IconResources.SetControlVisible(this, ']', 55);
				return;
			}
			double second = Utils.dwgGetLength(EtikTip.DecodeString(10L, 8, 1548111126, typeof(Poz.PozComparers)), first);
			if (second <= 0.0)
			{
				IconResources.SetControlVisible(this, 'ϊ', 928);
				return;
			}
			IconResources.SetControlVisible(this, 'Ç', 173);
			string text = fLisans.FormatValue<string>(ref first, StringTables.DecodeString(1776711296, '\u0005', 0, null), 22, 63);
			// The separator and the formatted second value are appended only when the two lengths
			// differ; equal picks leave a single formatted number.
			if (first != second)
			{
				text = EtikTip.ConcatStrings(text, RebarNative.DecodeString(6, 0, 312221284, 8), '$', 125);
				text = text + fLisans.FormatValue<string>(ref second, StringTables.DecodeString(1776711298, 'h', 2, null), 388, 429);
			}
			// Here NoteBox receives formatted text rather than a truncated integer, and ReadInputs
			// must accept that text for Source to be recalculated.
			placement.NoteBox.Text = text;
			if (ReadInputs())
			{
				Poz.calcLen(ref Source);
				ShowDisplayValues();
			}
		}
	}
}
