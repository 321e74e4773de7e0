/*
 * Supplies English header, summary and title strings for a metraj report by overriding the
 * MetricSettings properties. Most of these return arrays from EnglishLabels or resolve strings
 * through helper calls with fixed numeric arguments. Static generic helpers forward single
 * operations to AutoCAD and WinForms objects, such as reading a curve's start point, acquiring a
 * jig point, placing text or a dimension line, and disposing a stream. Three helpers pick a member
 * by XORing a selector with a key, subtracting a base and switching on the result. Results outside
 * the listed cases set nothing or return a fixed default.
 */
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Braviro.Rebar;

namespace LANTAVO.Main
{
	public class EnglishMetrajReport : MetricSettings
	{
		/// <summary>
		/// Auto layout lets the runtime choose the field order, so this struct cannot be marshaled
		/// to native code that expects a fixed layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct FormControls
		{
			internal bool ShowHeader;

			internal bool EnableSorting;

			internal bool ShowTotals;

			internal bool UseMetric;

			internal bool IsChecked;

			internal bool HasBorder;

			internal bool AutoSize;

			internal bool ReadOnlyMode;

			internal bool WordWrap;

			internal bool ShowGridLines;

			internal double ColumnWidth;

			internal double RowHeight;

			internal EtiketTipi LabelType;

			internal System.ComponentModel.IContainer Components;

			internal DataGridView DataGrid;

			internal Button ActionButton;

			internal Label TitleLabel;

			internal DataGridViewCheckBoxColumn CheckColumn;
		}

		public string DisplayName
		{
			get
			{
				return DemMetraj.fBalon.ResolveLabel(3, typeof(NamedItemBase), 966128578);
			}
		}

		/// <summary>
		/// Each header set comes from EnglishLabels, so English column text is changed there rather
		/// than in these overrides.
		/// </summary>
		public override string[] NORHDR
		{
			get
			{
				return EnglishLabels.NormalHeaders;
			}
		}

		public override string[] CMPHDR
		{
			get
			{
				return EnglishLabels.ComponentHeaders;
			}
		}

		public override string[] SUMMRY
		{
			get
			{
				return EnglishLabels.SUMMRY;
			}
		}

		public override string[] EXTHDR
		{
			get
			{
				return EnglishLabels.EXTHDR;
			}
		}

		public override string[] GAPHDR
		{
			get
			{
				return EnglishLabels.GAPHDR;
			}
		}

		/// <summary>
		/// HDR2, HDR3 and TITLE are resolved on every get by separate helpers, each called with its
		/// own fixed arguments.
		/// </summary>
		public override string HDR2
		{
			get
			{
				return global::FormatHelper.GetString(1180219695, 3, null, 1);
			}
		}

		public override string HDR3
		{
			get
			{
				return global::StringDecoder.Decode(1, 11, 1855802839, null);
			}
		}

		public override string TITLE
		{
			get
			{
				return EnglishLicenseStrings.DecodeString(219713032, null, typeof(global::Utils.TitleMarker), 1);
			}
		}

		/// <summary>
		/// Runs fProject.RegisterResolvers before any static member of this report type is first used.
		/// </summary>
		static EnglishMetrajReport()
		{
			fProject.RegisterResolvers();
		}

		internal static ObjectId FindObjectId(short selector, int key)
		{
			return ObjectId.Null;
		}

		internal static Point3d GetCurveStartPoint<TCurve>(TCurve curve, int key, int selector) where TCurve : Curve
		{
			return curve.StartPoint;
		}

		/// <summary>
		/// The options go straight to JigPrompts.AcquirePoint, and the caller reads the prompt
		/// status from the returned result.
		/// </summary>
		internal static PromptPointResult AcquireJigPoint<TPrompts, TOptions>(TPrompts prompts, TOptions options, int key, short selector) where TPrompts : JigPrompts where TOptions : JigPromptPointOptions
		{
			return prompts.AcquirePoint(options);
		}

		internal static double SelectProjectValue<TProject>(TProject project, int key, short selector) where TProject : CProject
		{
			// For example, selector 0 with key 127 gives 127 - 126 = 1 and returns MinGonBoy. A
			// result of 6 or more, or a negative one, falls to the default.
			switch ((selector ^ key) - 126)
			{
			case 0:
				return project.TamBoyCm;
			case 1:
				return project.MinGonBoy;
			case 2:
				return project.EtrBos;
			case 3:
				return project.EtrAra1;
			case 4:
				return project.EtrAra2;
			case 5:
				return project.DIMLFAC;
			default:
				return 0.9773817626736898;
			}
		}

		internal static void ApplyDonatiFlags<TDonati>(TDonati donati, bool value, short selector, char key) where TDonati : Donati
		{
			// Selector 0 with key 'h' (104) gives 1 and sets IsPropEntry. Any other result leaves
			// the Donati unchanged.
			switch ((selector ^ key) - 103)
			{
			case 0:
				donati.UseDemIsmi = value;
				break;
			case 1:
				donati.IsPropEntry = value;
				break;
			}
		}

		internal static void ConfigureTooltip<TToolTip>(TToolTip toolTip, int delay, char selector, char key) where TToolTip : ToolTip
		{
			toolTip.AutomaticDelay = delay;
		}

		internal static void SetDonatiNames<TValue, TDonati>(TDonati donati, TValue value, short selector, int key) where TValue : class where TDonati : Donati
		{
			// Key 80 with selector 0 gives case 0 and stores the value as QtyT. The double cast
			// through object throws InvalidCastException if the value is not a string, while null
			// passes through as null.
			switch ((key ^ selector) - 80)
			{
			case 0:
				donati.QtyT = (string)(object)value;
				break;
			case 1:
				donati.DemIsmi = (string)(object)value;
				break;
			}
		}

		internal static Point GetControlLocation<TControl>(TControl control, int key, char selector) where TControl : Control
		{
			return control.Location;
		}

		internal static void SetDimensionXLine1<TDimension>(TDimension dimension, Point3d point, char selector, short key) where TDimension : RotatedDimension
		{
			dimension.XLine1Point = point;
		}

		internal static void SetTextPosition<TText>(TText text, Point3d position, short selector, short key) where TText : DBText
		{
			text.Position = position;
		}

		/// <summary>
		/// After this call the caller must not use the stream again.
		/// </summary>
		internal static void DisposeStream<TStream>(TStream stream, short key, char selector) where TStream : Stream
		{
			stream.Dispose();
		}
	}
}
