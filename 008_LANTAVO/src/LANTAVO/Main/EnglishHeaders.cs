/*
 * Supplies a TableTemplate with English headers: the array properties forward to EnglishLabels,
 * and the single-string ones come from decoding helpers. The class also holds static helpers, most
 * of which pass one call through to AutoCAD, WinForms or ADO.NET members. In GetBarTypeCode and
 * GetDefaultColor, the XOR of selector and key picks the returned value.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Main
{
  public class EnglishHeaders : TableTemplate
  {
    /// <summary>
    /// Runs once, before any static member or instance of this type is first used, so
    /// fProject.RegisterResolvers is done before the string-decoding getters below can run.
    /// </summary>
    static EnglishHeaders()
    {
      fProject.RegisterResolvers();
    }

    /// <summary>
    /// This property is not an override, so it is reached only through an EnglishHeaders reference
    /// and not through a TableTemplate one.
    /// </summary>
    public string Name
    {
      get
      {
        return EtikTip.DecodeString(5L, 3, 1548108208, typeof(PositionFinderForm.DiameterFilter));
      }
    }

    public override string[] NormalHeaders
    {
      get
      {
        return EnglishLabels.NormalHeaders;
      }
    }

    /// <summary>
    /// The comparison headers are EnglishLabels.ComponentHeaders, not an array named for
    /// comparison.
    /// </summary>
    public override string[] CompareHeaders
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

    public override string Header2
    {
      get
      {
        return TableTemplate.DecodeString(963054212, null, 6);
      }
    }

    public override string Header3
    {
      get
      {
        return StringTables.DecodeString(1776713181, '5', 7, null);
      }
    }

    public override string TITLE
    {
      get
      {
        return EtikTip.DecodeString(13L, 6, 1548108206, typeof(PositionFinderForm.SearchField));
      }
    }

    /// <summary>
    /// Gives the vector from origin to point; for example, (5,3) minus (2,1) gives (3,2).
    /// </summary>
    internal static Vector2d PointDifference(Point2d point, Point2d origin, short key1, int key2)
    {
      return point - origin;
    }

    internal static double GetBarAngle<T0>(T0 bar, uint index, char key1, char key2) where T0 : Braviro.Rebar.Donati
    {
      return bar.get_BarAngAt(index);
    }

    internal static Point2d PolarPoint(Point2d point, double angle, double distance, int key1, int key2)
    {
      return Braviro.Acad.Ge.acutPolar(point, angle, distance);
    }

    internal static bool IsPolylineClosed<T0>(T0 boundingPLine, char key1, int key2) where T0 : Polyline
    {
      return boundingPLine.Closed;
    }

    internal static LineSegment2d GetSegmentAt<T0>(T0 boundingPLine, int index, short key1, short key2) where T0 : Polyline
    {
      return boundingPLine.GetLineSegment2dAt(index);
    }

    /// <summary>
    /// With selector ^ key equal to 117 this returns DemType, and with 118 it returns LblType; any
    /// other value returns 0. For example, selector 0 with key 'u' (117) gives 117 and so DemType.
    /// </summary>
    internal static uint GetBarTypeCode<T0>(T0 bar, int selector, char key) where T0 : Braviro.Rebar.Donati
    {
      switch ((selector ^ key) - 117)
      {
        case 0:
          return bar.DemType;
        case 1:
          return bar.LblType;
        default:
          return 0;
      }
    }

    internal static DataGridViewColumnCollection GetColumns<T0>(T0 grd, short key1, short key2) where T0 : DataGridView
    {
      return grd.Columns;
    }

    internal static PromptResult RunDrag<T0, T1>(T0 ted, T1 jg, int key1, short key2) where T0 : Editor where T1 : Jig
    {
      return ted.Drag(jg);
    }

    internal static void SetReadOnly<T0>(T0 col, bool readOnly, int key1, int key2) where T0 : DataGridViewBand
    {
      col.ReadOnly = readOnly;
    }

    /// <summary>
    /// With selector ^ key equal to 26 this returns LightCyan, and with 27 it returns White. Any
    /// other value returns default(Color), the empty color. For example, selector 27 with key 0
    /// gives White.
    /// </summary>
    internal static System.Drawing.Color GetDefaultColor(int selector, int key)
    {
      switch ((selector ^ key) - 26)
      {
        case 0:
          return System.Drawing.Color.LightCyan;
        case 1:
          return System.Drawing.Color.White;
        default:
          return default(System.Drawing.Color);
      }
    }

    internal static int GetCount<T0>(T0 pr, char key1, char key2) where T0 : StringCollection
    {
      return pr.Count;
    }

    /// <summary>
    /// The result is whatever importTxtStyle reports for copying from fdb to tdb; the argument
    /// order sets source and target.
    /// </summary>
    internal static bool ApplyControlState<T0, T1>(T0 fdb, T1 tdb, int key1, char key2) where T0 : Database where T1 : Database
    {
      return Braviro.Acad.SymTbl.importTxtStyle(fdb, tdb);
    }

    /// <summary>
    /// The double cast throws InvalidCastException unless s is a string at runtime, while null
    /// passes through as a null column name.
    /// </summary>
    internal static object GetReaderValue<T0, T1>(T1 inf, T0 s, char key1, int key2) where T0 : class where T1 : DbDataReader
    {
      return inf[(string)(object)s];
    }

    internal static void UnmergeRange<T0, T1>(T1 tb, T0 rg, short key1, short key2) where T0 : CellRange where T1 : Table
    {
      tb.UnmergeCells(rg);
    }

    internal static string GetAssemblyName(int key1, int key2)
    {
      return CAks.AssmName;
    }

    /// <summary>
    /// st is passed by reference so that GetNICAddr can fill it; the bool it returns is handed back
    /// unchanged.
    /// </summary>
    internal static bool TryGetMacAddress(ref string st, char key1, char key2)
    {
      return Braviro.Acad.MailMsg.GetNICAddr(ref st);
    }

    internal static void DisposeComponent<T0>(T0 sc, short key1, char key2) where T0 : Component
    {
      sc.Dispose();
    }

    internal static void SetPoint<T0>(T0 col, int index, Point2d p, short key1, char key2) where T0 : Point2dCollection
    {
      col[index] = p;
    }

    internal static object GetEntryKey(ref DictionaryEntry dm, char key1, int key2)
    {
      return dm.Key;
    }
  }
}
