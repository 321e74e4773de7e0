/*
 * Supplies a fixed set of text values and a few small call wrappers for the plugin's AutoCAD and
 * Windows Forms code. Name and the StringProperty01 to StringProperty71 overrides of NamedItemBase
 * compute their text on every read by passing fixed numbers and a type to one of five lookup
 * helpers. No field stores those results. The static constructor runs first, so
 * fProject.RegisterResolvers has been called before any property or helper here runs. The generic
 * static methods forward to AutoCAD geometry, jig, table and polyline members or to WinForms
 * controls, and three of them choose their action from the XOR of two numeric codes.
 */
using System;
using System.IO;
using System.Windows;
using System.Text;
using System.Windows.Forms;
using Braviro.Acad;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Main
{
	/// <summary>
	/// Declares no instance fields. Code written against NamedItemBase reads this class's values
	/// through the overridden members without knowing the concrete type.
	/// </summary>
	public class _GLP_TR: NamedItemBase
	{
		/// <summary>
		/// Declared here rather than overridden, so it is visible to callers holding this class's
		/// type. Its text comes from ResolveLabel with the same kind of arguments the overrides
		/// use.
		/// </summary>
		public string Name
		{	
			get 
			{  
            	return LANTAVO.DemMetraj.fBalon.ResolveLabel(0, typeof(LANTAVO.Main.DemirTipi), 966128088);
			}
		}
		/// <summary>
		/// The overrides call five helpers in a fixed rotation by number n: n mod 5 = 1 uses
		/// FormatHelper.GetString, 2 uses StringDecoder.Decode, 3 uses
		/// EnglishLicenseStrings.DecodeString, 4 uses Numerator.DecodeText, and 0 uses
		/// fBalon.ResolveLabel. For example, StringProperty40 gives 40 mod 5 = 0 and calls
		/// ResolveLabel. The arguments are passed unchanged, so the returned text depends only on
		/// what those helpers do with these exact values. Edit a number or type argument only with
		/// the helper's code in view.
		/// </summary>
		internal override string StringProperty01
		{
			get 
			{
				return FormatHelper.GetString(1180219951, 31, null, 0);
			}
		}
		internal override string StringProperty02
		{
			get 
			{
				return StringDecoder.Decode(1, 7, 1855802998, null);
			}
		}
		internal override string StringProperty03
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219712583, null, typeof(LocalizedLabels), 5);
			}
		}
		internal override string StringProperty04
		{
			get 
			{
				return Numerator.DecodeText(0, typeof(Position), null, 8284225);
			}
		}
		internal override string StringProperty05
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(3, typeof(Numerator), 966128085);
			}
		}
		internal override string StringProperty06
		{
			get 
			{
				return FormatHelper.GetString(1180219955, 26, null, 6);
			}
		}
		internal override string StringProperty07
		{
			get 
			{
				return StringDecoder.Decode(7, 6, 1855802957, null);
			}
		}
		internal override string StringProperty08
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219712645, null, typeof(TurkishMessages), 6);
			}
		}
		internal override string StringProperty09
		{
			get 
			{
				return Numerator.DecodeText(4, typeof(PositionFinder.Entry), null, 8284206);
			}
		}
		internal override string StringProperty10
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(3, typeof(CipherSeed), 966128056);
			}
		}
		internal override string StringProperty11
		{
			get 
			{
				return FormatHelper.GetString(1180218849, 5, null, 8);
			}
		}
		internal override string StringProperty12
		{
			get 
			{
				return StringDecoder.Decode(6, 13, 1855803057, null);
			}
		}
		internal override string StringProperty13
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219712767, null, typeof(PositionFinder.ResultRow), 7);
			}
		}
		internal override string StringProperty14
		{
			get 
			{
				return Numerator.DecodeText(7, typeof(global::Utils.TitleMarker), null, 8284183);
			}
		}
		internal override string StringProperty15
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(1, typeof(Numerator), 966128047);
			}
		}
		internal override string StringProperty16
		{
			get 
			{
				return FormatHelper.GetString(1180218763, 11, null, 8);
			}
		}
		internal override string StringProperty17
		{
			get 
			{
				return StringDecoder.Decode(3, 0, 1855803106, null);
			}
		}
		internal override string StringProperty18
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219712711, null, typeof(Position), 4);
			}
		}
		internal override string StringProperty19
		{
			get 
			{
				return Numerator.DecodeText(2, typeof(LabelResources), null, 8284122);
			}
		}
		internal override string StringProperty20
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(1, typeof(ModifyEx), 966128020);
			}
		}
		internal override string StringProperty21
		{
			get 
			{
				return FormatHelper.GetString(1180218799, 5, null, 8);
			}
		}
		internal override string StringProperty22
		{
			get 
			{
				return StringDecoder.Decode(7, 1, 1855803124, null);
			}
		}
		internal override string StringProperty23
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219710253, null, typeof(EnglishMessages), 8);
			}
		}
		internal override string StringProperty24
		{
			get 
			{
				return Numerator.DecodeText(1, typeof(dpDimStyle), null, 8284080);
			}
		}
		internal override string StringProperty25
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(4, typeof(CipherKey), 966131304);
			}
		}
		internal override string StringProperty26
		{
			get 
			{
				return FormatHelper.GetString(1180218719, 25, null, 2);
			}
		}
		internal override string StringProperty27
		{
			get 
			{
				return StringDecoder.Decode(8, 1, 1855803088, null);
			}
		}
		internal override string StringProperty28
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219710208, null, typeof(Pliner), 5);
			}
		}
		internal override string StringProperty29
		{
			get 
			{
				return Numerator.DecodeText(2, typeof(EtikTip), null, 8283853);
			}
		}
		internal override string StringProperty30
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(5, typeof(TurkishMessages), 966131275);
			}
		}
		internal override string StringProperty31
		{
			get 
			{
				return FormatHelper.GetString(1180218687, 30, null, 5);
			}
		}
		internal override string StringProperty32
		{
			get 
			{
				return StringDecoder.Decode(6, 8, 1855799609, null);
			}
		}
		internal override string StringProperty33
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219710316, null, typeof(fLisans), 7);
			}
		}
		internal override string StringProperty34
		{
			get 
			{
				return Numerator.DecodeText(3, typeof(CipherTable), null, 8283835);
			}
		}
		internal override string StringProperty35
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(7, typeof(fProject), 966131249);
			}
		}
		internal override string StringProperty36
		{
			get 
			{
				return FormatHelper.GetString(1180218512, 27, null, 0);
			}
		}
		internal override string StringProperty37
		{
			get 
			{
				return StringDecoder.Decode(0, 8, 1855799631, null);
			}
		}
		internal override string StringProperty38
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219710393, null, typeof(CipherKey), 0);
			}
		}
		internal override string StringProperty39
		{
			get 
			{
				return Numerator.DecodeText(3, typeof(EnglishMetrajReport), null, 8283774);
			}
		}
		internal override string StringProperty40
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(7, typeof(EnglishHeaders), 966131232);
			}
		}
		internal override string StringProperty41
		{
			get 
			{
				return FormatHelper.GetString(1180218528, 1, null, 0);
			}
		}
		internal override string StringProperty42
		{
			get 
			{
				return StringDecoder.Decode(5, 5, 1855799640, null);
			}
		}
		internal override string StringProperty43
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219710379, null, typeof(PositionFinder.LookupDetail), 5);
			}
		}
		internal override string StringProperty44
		{
			get 
			{
				return Numerator.DecodeText(3, typeof(fDemirTip.TipItem), null, 8283684);
			}
		}
		internal override string StringProperty45
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(3, typeof(PlineSeg), 966131212);
			}
		}
		internal override string StringProperty46
		{
			get 
			{
				return FormatHelper.GetString(1180218441, 31, null, 5);
			}
		}
		internal override string StringProperty47
		{
			get 
			{
				return StringDecoder.Decode(0, 12, 1855799688, null);
			}
		}
		internal override string StringProperty48
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219710350, null, typeof(ResourceRecord), 2);
			}
		}
		internal override string StringProperty49
		{
			get 
			{
				return Numerator.DecodeText(4, typeof(PositionFinder.Entry), null, 8283673);
			}
		}
		internal override string StringProperty50
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(2, typeof(TrajectoryReportHeaders), 966131397);
			}
		}
		internal override string StringProperty51
		{
			get 
			{
				return FormatHelper.GetString(1180218449, 12, null, 0);
			}
		}
		internal override string StringProperty52
		{
			get 
			{
				return StringDecoder.Decode(8, 10, 1855799786, null);
			}
		}
		internal override string StringProperty53
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219710416, null, typeof(EnglishHeaders), 6);
			}
		}
		internal override string StringProperty54
		{
			get 
			{
				return Numerator.DecodeText(6, typeof(LicenseTr), null, 8283621);
			}
		}
		internal override string StringProperty55
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(0, typeof(CipherTable), 966131366);
			}
		}
		internal override string StringProperty56
		{
			get 
			{
				return FormatHelper.GetString(1180219349, 21, null, 4);
			}
		}
		internal override string StringProperty57
		{
			get 
			{
				return StringDecoder.Decode(3, 2, 1855799755, null);
			}
		}
		internal override string StringProperty58
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219709990, null, typeof(NamedItemBase), 3);
			}
		}
		internal override string StringProperty59
		{
			get 
			{
				return Numerator.DecodeText(2, typeof(EtikTip), null, 8283562);
			}
		}
		internal override string StringProperty60
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(8, typeof(PlineSeg), 966131341);
			}
		}
		internal override string StringProperty61
		{
			get 
			{
				return FormatHelper.GetString(1180219384, 3, null, 8);
			}
		}
		internal override string StringProperty62
		{
			get 
			{
				return StringDecoder.Decode(4, 3, 1855799309, null);
			}
		}
		internal override string StringProperty63
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219709983, null, typeof(LANTAVO.DemMetraj.Metraj), 1);
			}
		}
		internal override string StringProperty64
		{
			get 
			{
				return Numerator.DecodeText(7, typeof(PositionFinder.Entry), null, 8283575);
			}
		}
		internal override string StringProperty65
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(2, typeof(LANTAVO.DemMetraj.Metraj.MetrajType), 966131564);
			}
		}
		internal override string StringProperty66
		{
			get 
			{
				return FormatHelper.GetString(1180219305, 3, null, 2);
			}
		}
		internal override string StringProperty67
		{
			get 
			{
				return StringDecoder.Decode(3, 4, 1855799400, null);
			}
		}
		internal override string StringProperty68
		{
			get 
			{
				return EnglishLicenseStrings.DecodeString(219709960, null, typeof(LANTAVO.Main.DemirTipi), 3);
			}
		}
		internal override string StringProperty69
		{
			get 
			{
				return Numerator.DecodeText(1, typeof(ResourceRecord), null, 8283508);
			}
		}
		internal override string StringProperty70
		{
			get 
			{
				return LANTAVO.DemMetraj.fBalon.ResolveLabel(5, typeof(LANTAVO.DemMetraj.Metraj.SummaryRow), 966131499);
			}
		}
		/// <summary>
		/// Last property in the set. An added StringProperty72 would need a matching abstract or
		/// virtual member in NamedItemBase, because override requires one.
		/// </summary>
		internal override string StringProperty71
		{
			get 
			{
				return FormatHelper.GetString(1180219160, 1, null, 4);
			}
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static helper below is called. If
		/// RegisterResolvers throws, the type cannot be initialized and every later use raises
		/// TypeInitializationException.
		/// </summary>
		static _GLP_TR()
		{
			fProject.RegisterResolvers();
		}

		/// <summary>
		/// Returns the parameter value at which point lies on curve, as computed by
		/// Curve2d.GetParameterOf.
		/// </summary>
		internal static double GetCurveParameter<T0>(T0 curve, Point2d point, char code1, short code2) where T0 : Curve2d
		{
			return curve.GetParameterOf(point);
		}

		/// <summary>
		/// Assigns rather than combines: the flags passed replace any UserInputControls already set
		/// on options. Callers must therefore OR together every flag they want before the call.
		/// </summary>
		internal static void SetUserInputControls<T0>(T0 options, UserInputControls controls, int code1, short code2) where T0 : JigPromptOptions
		{
			options.UserInputControls = controls;
		}

		/// <summary>
		/// Returns the combo box's live item collection, not a copy. Adding or removing through it
		/// changes the list the user sees.
		/// </summary>
		internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 combo, short code1, short code2) where T0 : ComboBox
		{
			return combo.Items;
		}

		/// <summary>
		/// Writes value into one of three CProject fields. A selector outside 0 to 2 leaves the
		/// project untouched and reports nothing.
		/// </summary>
		internal static void SetProjectAders<T0>(T0 project, int value, int code1, char code2) where T0 : CProject
		{
			// The selector is (code2 XOR code1) minus 68. Example: code1 = 0 and code2 = 'E' (69)
			// give 69 - 68 = 1, so AderU is set. code1 = 68 and code2 = 0 give 0 and set BetonIdx.
			switch ((code2 ^ code1) - 68)
			{
				case 0:
					project.BetonIdx = value;
					break;
				case 1:
					project.AderU = value;
					break;
				case 2:
					project.AderG = value;
					break;
			}
		}

		/// <summary>
		/// Sets whether the Tab key can move focus onto the link label.
		/// </summary>
		internal static void SetLinkTabStop<T0>(T0 link, bool tabStop, char code1, char code2) where T0 : LinkLabel
		{
			link.TabStop = tabStop;
		}

		/// <summary>
		/// Returns a looked-up Type only when code1 XOR code2 equals 127. Every other code pair
		/// yields EnglishSettings, whatever typeName holds.
		/// </summary>
		internal static Type ResolveType<T0>(T0 typeName, short code1, int code2) where T0 : class
		{
			// Example: code1 = 0 and code2 = 127 give 127 - 127 = 0, so the lookup is taken.
			// typeName goes through an as cast, so a non-string becomes null, and
			// Type.GetType(null) throws ArgumentNullException. An unknown name returns null rather
			// than throwing with this overload.
			if ((code2 ^ code1) - 127 == 0)
			{
				return Type.GetType(typeName as string);
			}
			return typeof(EnglishSettings);
		}

		/// <summary>
		/// The as cast turns any non-string style into null, and that null is then assigned as the
		/// range's style name.
		/// </summary>
		internal static void SetCellStyle<T0, T1>(T1 range, T0 style, int code1, char code2) where T0 : class where T1 : CellRange
		{
			range.Style = style as string;
		}

		/// <summary>
		/// Returns the range's border settings object, through which callers change the borders of
		/// those table cells.
		/// </summary>
		internal static CellBorders GetCellBorders<T0>(T0 range, char code1, char code2) where T0 : CellRange
		{
			return range.Borders;
		}

		/// <summary>
		/// Chooses between two unrelated string lookups by (code1 XOR code2) minus 115: 0 gives the
		/// directory part of a path, and 1 passes value to XStr.getHaspId.
		/// </summary>
		internal static string GetPathOrHaspId<T0>(T0 value, int code1, int code2) where T0 : class
		{
			// Example: code1 = 115 and code2 = 0 give 0 and return the directory. code1 = 116 and
			// code2 = 0 give 1. code1 = 115 and code2 = 1 give 114 - 115 = -1, which falls to
			// default. A non-string value becomes null through the as cast, and
			// Path.GetDirectoryName returns null for a null input or a root path such as C:\.
			switch ((code1 ^ code2) - 115)
			{
				case 0:
					return System.IO.Path.GetDirectoryName(value as string);
				case 1:
					return Braviro.Acad.XStr.getHaspId(value as string);
				// Callers must handle null here, as it is returned for every selector other than 0
				// and 1.
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns the polyline segment at index as a 2D arc. Segment i runs from vertex i to
		/// vertex i + 1, so index must be below the segment count, and that segment should be an
		/// arc.
		/// </summary>
		internal static CircularArc2d GetArcSegmentAt<T0>(T0 polyline, int index, char code1, char code2) where T0 : Autodesk.AutoCAD.DatabaseServices.Polyline
		{
			return polyline.GetArcSegment2dAt(index);
		}
	}
}
