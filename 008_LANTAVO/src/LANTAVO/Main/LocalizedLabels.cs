/*
 * Holds Turkish user-interface text in one static class: literal constants for labels,
 * context-menu items, buttons and format templates, plus string arrays computed when the class is
 * initialized. The arrays are filled by DecodeString calls on other classes the first time a
 * static readonly field here is read, in the order the fields appear. If any of those calls
 * throws, the runtime raises TypeInitializationException and every array in the class stays
 * unreadable for the rest of the process. The constants are unaffected, because reading a const
 * never runs the static initializer.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using App.Icons;
using LANTAVO.DemMetraj;
namespace LANTAVO.Main
{
   public static class LocalizedLabels
   {
      #region Metraj
      /// <summary>
      /// Five entries, each the result of a DecodeString call made once during type initialization;
      /// code that reads these arrays by index depends on their element order.
      /// </summary>
      public static readonly string[] METBAL = { EtikTip.DecodeString(14L, 6, 1548108563, typeof(global::Utils.LayerHolder)), RebarNative.DecodeString(21, 1, 312219202, 5), EtikTip.DecodeString(12L, 3, 1548108553, typeof(global::Utils.AxisPairFilter)), TableTemplate.DecodeString(963054440, null, 6), StringTables.DecodeString(1776710457, '\u0002', 5, null) };
      public static readonly string[] METTABLOS = { EtikTip.DecodeString(0L, 7, 1548108562, typeof(ABlock)), StringTables.DecodeString(1776713153, 'Â', 3, null), StringTables.DecodeString(1776713160, 'Ö', 0, null), StringTables.DecodeString(1776713213, '\u0004', 5, null), StringTables.DecodeString(1776713190, '§', 3, null), StringTables.DecodeString(1776713112, '¿', 2, null) };
      public static readonly string[] METLANG = { TableTemplate.DecodeString(963053944, null, 6), TableTemplate.DecodeString(963053938, null, 5), TableTemplate.DecodeString(963053927, null, 4) };
      #endregion
      /// <summary>
      /// UNTNAMES and UNTSHORT each hold three entries, built the same way when the class is
      /// initialized.
      /// </summary>
      public static readonly string[] UNTNAMES = { RebarNative.DecodeString(6, 5, 312218704, 16), RebarNative.DecodeString(13, 6, 312218734, 24), RebarNative.DecodeString(16, 0, 312218748, 16) };
      public static readonly string[] UNTSHORT = { EtikTip.DecodeString(6L, 7, 1548107864, typeof(DemirTipi)), TableTemplate.DecodeString(963052855, null, 8), EtikTip.DecodeString(4L, 4, 1548107868, typeof(AttributeTag)) };
      #region PropNames      
      /// <summary>
      /// Const labels are copied into calling code at compile time, so another assembly keeps the
      /// old wording until it is rebuilt.
      /// </summary>
      public const string PASPAY = "Pas payı";
      public const string TAMBOY = "Tam boy";
      public const string RNDRAD = "Yuvarlama radyusu";
      public const string MINGON = "Min.Gönye boyu";
      /// <summary>
      /// The leading space separates this text from whatever comes before it; putting "40" in front
      /// yields "40 ise sıkıştırılmış bölge devam etsin."
      /// </summary>
      public const string LBTEXT = " ise sıkıştırılmış bölge devam etsin.";
      /// <summary>
      /// Seventeen entries, the longest array here; within this class the Type arguments are used
      /// only as DecodeString parameters.
      /// </summary>
      public static readonly string[] PROPNAMES = { StringTables.DecodeString(1776710104, '6', 0, null), TableTemplate.DecodeString(963052981, null, 5), EtikTip.DecodeString(13L, 2, 1548111297, typeof(PositionFinderForm.GapTextFilter)), RebarNative.DecodeString(5, 1, 312219981, 29), EtikTip.DecodeString(3L, 2, 1548107862, typeof(PositionFinderForm.DiameterFilter)), EtikTip.DecodeString(13L, 2, 1548107849, typeof(TurkishLabels)), EtikTip.DecodeString(8L, 8, 1548107850, typeof(FlagState)), EtikTip.DecodeString(14L, 1, 1548107894, typeof(LANTAVO.DemMetraj.Metraj.ItemMatcher)), EtikTip.DecodeString(9L, 8, 1548108505, typeof(global::Utils.AxisPairFilter)), RebarNative.DecodeString(29, 8, 312218748, 28), TableTemplate.DecodeString(963053907, null, 8), StringTables.DecodeString(1776713092, 'C', 5, null), EtikTip.DecodeString(8L, 5, 1548107874, typeof(LANTAVO.DemMetraj.fBalon)), RebarNative.DecodeString(6, 6, 312218633, 17), TableTemplate.DecodeString(963053896, null, 1), StringTables.DecodeString(1776713143, '\u009D', 2, null), EtikTip.DecodeString(1L, 2, 1548107806, typeof(PolylineBuilder)) };
      #endregion
      /// <summary>
      /// Nine entries, computed at initialization like the other arrays.
      /// </summary>
      public static readonly string[] OBJPROPS = { EtikTip.DecodeString(2L, 6, 1548107787, typeof(EnglishHeaders)), EtikTip.DecodeString(4L, 6, 1548107828, typeof(CLabel)), EtikTip.DecodeString(7L, 3, 1548107988, typeof(global::Utils.AxisNameMatcher)), EtikTip.DecodeString(4L, 0, 1548107968, typeof(EtikTip)), EtikTip.DecodeString(1L, 7, 1548108013, typeof(DPObjectType)), EtikTip.DecodeString(4L, 4, 1548107922, typeof(AttributeTag)), EtikTip.DecodeString(3L, 3, 1548107904, typeof(DimensionTranslator)), EtikTip.DecodeString(9L, 6, 1548107947, typeof(CDemir)), RebarNative.DecodeString(17, 1, 312220145, 19) };
      #region Sağ tık menüsü
      /// <summary>
      /// Context-menu labels are plain literals, so rewording one needs no other change in this
      /// class.
      /// </summary>
      public const string RSTDONATI = "Tüm öğeleri yerine çek";
      public const string RSTLBLPOS = "Poz etiketini yerine çek";
      public const string RSTLENPOS = "Uzunluk yazısını yerine çek";
      public const string RSTISMPOS = "Demir adı yazısını yerine çek";
      public const string ALGLBLPOS = "Poz etiketini alta al";
      public const string RSTBKMPOS = "Gönye yazılarını yerine çek";
      #endregion
      public const string INSERT = "Yerleştir";
      public const string CHANGE = "Değiştir";
      /// <summary>
      /// Placeholder {0} appears twice, after both values, so one argument is the suffix for each:
      /// string.Format(BALSCLD, "mm", 5, 2.5) gives "Balon çapı 5 mm / yazı yük. 2.5 mm". Passing
      /// fewer than three arguments makes Format throw FormatException.
      /// </summary>
      public const string BALSCLD = "Balon çapı {1} {0} / yazı yük. {2} {0}";
      public const string STILDWG = "Stil (Şablon) Dosyası Seçimi";
      /// <summary>
      /// Needs two format arguments: {0} follows "Veri girişleri" and {1} follows "okunan
      /// değerler"; with only one, string.Format throws.
      /// </summary>
      public const string UNTLBL = "Veri girişleri {0}, okunan değerler {1} olacaktır!";
      /// <summary>
      /// Four entries, also computed at initialization.
      /// </summary>
      public static readonly string[] KOLBIR = { StringTables.DecodeString(1776713120, 'Á', 8, null), StringTables.DecodeString(1776712785, 'E', 1, null), StringTables.DecodeString(1776712790, 'Ê', 8, null), StringTables.DecodeString(1776712782, '0', 7, null) };
      #region Seçimde
      /// <summary>
      /// The count fills {0}, so 3 gives "3 adet donatı/balon seçildi."
      /// </summary>
      public const string SELREP = "{0} adet donatı/balon seçildi.";            
      #endregion
   }
}
