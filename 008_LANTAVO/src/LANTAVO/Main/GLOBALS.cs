/*
 * Supplies column headings and titles for bar-list tables in two languages, as two static classes
 * with identical member names, so a caller can pick one set and read the same fields from either.
 * Each static constructor fills its five arrays once, before the class is first used, and the
 * string constants are fixed at compile time.
 */
using System.Windows.Forms;

namespace LANTAVO.Main {
  public static class TurkishLabels {
    /// <summary>
    /// readonly stops the array references from being replaced but not their elements, so writing
    /// into an element changes that heading for every later reader.
    /// </summary>
    public static readonly string[] NormalHeaders;
    public static readonly string[] ComponentHeaders;
    public static readonly string[] SUMMRY;
    public static readonly string[] EXTHDR;
    public static readonly string[] GAPHDR;
    public const string TotalLengthHeader = "TOPLAM (m)",
      TotalHeader = "TOPLAM";
    //
    public const string TITLE = "DEMİR METRAJI";
    //
    static TurkishLabels() {
      NormalHeaders = new string[] {
     "Mrk",
      "Kesim",
      "Çap",
      "Boy",
     "Ad",
      "Mrk"
    };
      //
      ComponentHeaders = new string[] {
      "Çap",
      "Boy",
      "Saçilma",
      "Ağırlık",
    };
      SUMMRY = new string[] {
      "Çap",
      "Boy (m)",
      "Ağırlık (kg)",
      "Adet / 100 m"
    };
      EXTHDR = new string[] {
      "BL",
      "N",
      "Mrk",
     "Ad",
      "Çap",
      "Boy",
      "Kesim",
      "X (m)",
      "Y (m)"
    };
      GAPHDR = new string[] {
      "Çap",
      "Ara",
      "Boy",
      "Adet",
      "Boylam",
     "Ad"
     };
    }
  }
  //
  public static class EnglishLabels {
    public static readonly string[] NormalHeaders;
    public static readonly string[] ComponentHeaders;
    public static readonly string[] SUMMRY;
    public static readonly string[] EXTHDR;
    public static readonly string[] GAPHDR;
    public const string TotalLengthHeader = "TOTAL (m)",
      TotalHeader = "TOTAL";
    //
    public const string TITLE = "BAR LIST";
    //
    static EnglishLabels() {
      // Each array has the same length as its Turkish counterpart: 6, 4, 4, 9 and 6 entries, in
      // declaration order.
      NormalHeaders = new string[] {
      "Mark",
      "Cut",
      "Dia",
      "Length",
      "No",
      "Mrk",
    };
      ComponentHeaders = new string[] {
      "Dia",
      "Length",
      "Left Length",
      "Weight",
    };
      SUMMRY = new string[] {
      "Dia",
      "Length (m)",
      "Weight (kg)",
      "No / 100 m"
    };
      EXTHDR = new string[] {
      "BL",
      "Mrk",
      "N",
      "Dia",
      "Length",
      "Cut",
      "X (m)",
      "Y (m)",
      "Z (m)"
    };
      GAPHDR = new string[] {
      "Dia",
      "Gap",
      "Length",
      "No",
      "Total",
      "Mrk"
      };
    }
  }
  //
}
