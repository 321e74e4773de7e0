namespace LANTAVO.Main
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Runtime.Serialization;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;

    /// <summary>
    /// A display and value pair; a combobox shows Text through ToString.
    /// </summary>
    public class TComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public override string ToString()
        {
            return Text;
        }
    }
    /// <summary>
    /// Kolon Kesiti Yanları Mesafeleri
    /// </summary>
    [Serializable()]
    public struct SKirDim
    {
        /// <summary>
        /// Kiris Kesit Yuksekligi
        /// </summary>
        public double H;
        /// <summary>
        /// Kiris Kesit Genisligi
        /// </summary>
        public double B;
        /// <summary>
        /// Kiris Kesiti Uzunluğu
        /// </summary>
        public double S;
        /// <summary>
        /// Kapak Donati ve Braket Etriyelerin Ustunden Kotu
        /// </summary>
        public double Elev;

        /// <summary>
        /// An empty hook: every field keeps the value read from the stream.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetOptionalFieldDefaults(StreamingContext Sc)
        {
        }
    }
    /// <summary>
    /// Kolon Donatı Bilgileri
    /// </summary>
    [Serializable()]
    public class CDonati
    {
        /// <summary>
        /// Kolon Donati Nokt 2D Koordinatı
        /// </summary>
        public float x, y;
        /// <summary>
        /// Yerlestirme Durumu
        /// </summary>
        public ColBarStat Stat;
        /// <summary>
        /// Yerlesme Yeri
        /// </summary>
        public ColBarPos Pos;
        /// <summary>
        /// Line Numarası
        /// </summary>
        public int No;
        /// <summary>
        /// Nokt AcadObjectId
        /// </summary>
        [NonSerialized]
        private ObjectId Id;
        public CDonati()
        {
            // The -1 line number means the bar is not yet assigned to a line.
            Stat = ColBarStat.NoStatus;
            Pos = ColBarPos.Corner;
            No = -1;
        }
        /// <summary>
        /// Puantaj Cizgisinin Bozus Yonu
        /// </summary>
        public ColBarPos TieDirection
        {
            // Bars on the top or bottom face tie vertically and bars on the left or right face tie
            // horizontally; any other position stays Corner.
            get
            {
                ColBarPos ret = ColBarPos.Corner;
                if (Pos == ColBarPos.Bottom || Pos == ColBarPos.Top) ret = ColBarPos.Vertical;
                if (Pos == ColBarPos.Left || Pos == ColBarPos.Right) ret = ColBarPos.Horizontal;
                return ret;
            }
        }
    }
    /// <summary>
    /// Kolon Donatı Etriyesi Bilgileri
    /// </summary>
    [Serializable()]
    public class CColEtr
    {
        /// <summary>
        /// Donatı Tipi
        /// </summary>
        public ColEtrType Tip;
        /// <summary>
        /// Donatılar
        /// </summary>
        public List<CDonati> Dnts;
        /// <summary>
        /// Etriyede Kullanilmis Her Donati En az 1 Kere Kullanılmış mı ?
        /// </summary>
        [NonSerialized]
        public bool isHandled;
        /// <summary>
        /// Etriye Id
        /// </summary>
        [NonSerialized]
        public ObjectId Id;
        public CColEtr()
        {
            Dnts = new List<CDonati>();
            isHandled = false;
        }
        /// <summary>
        /// Puantaj Kesit Yone göre Donatı Aradaki Etriye Sayısı
        /// </summary>
        public int XRepeat
        {
            get
            {
                int ret = 0;
                // -1 marks a tie type that has no repeat count. A count of 0 bottom bars is
                // treated as the 2 corner bars.
                if (Tip != ColEtrType.Etriye) return -1;
                foreach (var Dnt in Dnts) if (Dnt.Pos == ColBarPos.Bottom) ret++;
                if (ret == 0) ret = 2;
                return ret;
            }
        }
        /// <summary>
        /// Puantaj Kesit Yone göre Donatı Aradaki Etriye Sayısı
        /// </summary>
        public int YRepeat
        {
            get
            {
                int ret = 0;
                if (Tip != ColEtrType.Etriye) return -1;
                foreach (var Dnt in Dnts) if (Dnt.Pos == ColBarPos.Left) ret++;
                if (ret == 0) ret = 2;
                return ret;
            }
        }
        /// <summary>
        /// Puantaj Cizgi Dizilimi
        /// </summary>
        public string Layout
        {
            get
            {
                string ret = "";
                // An empty bar list gives null, not an empty string; a type that is neither Ciroz
                // nor Etriye gives "DIAMOND".
                if (Dnts.Count <= 0) return null;
                switch (Tip)
                {
                    case ColEtrType.Ciroz:
                    case ColEtrType.Etriye:
                        // The orientation is decided by the first bar only; a first bar at a
                        // corner leaves the result as "".
                        if (Dnts[0].Pos == ColBarPos.Left || Dnts[0].Pos == ColBarPos.Right) ret = "H";
                        else if (Dnts[0].Pos == ColBarPos.Top || Dnts[0].Pos == ColBarPos.Bottom) ret = "V";
                        break;
                    default:
                        ret = "DIAMOND";
                        break;
                }
                return ret;
            }
        }
        /// <summary>
        /// Short label for a tie: V/H for Ciroz, "XxY" bar counts for Etriye with 0 replaced by 2,
        /// "DIAMOND" for Karo. Other types give "".
        /// </summary>
        public string SymbolicSize
        {
            get
            {
                string ret = "";
                switch (Tip)
                {
                    case ColEtrType.Ciroz:
                        // Indexes the first bar without a count check, so a Ciroz with no bars
                        // throws here.
                        if (Dnts[0].TieDirection == ColBarPos.Vertical) ret = "V";
                        else ret = "H";
                        break;
                    case ColEtrType.Etriye:
                        int Adx = 0, Ady = 0;
                        foreach (var Dnt in Dnts)
                        {
                            if (Dnt.Pos == ColBarPos.Bottom) Adx++;
                            if (Dnt.Pos == ColBarPos.Left) Ady++;
                        }
                        if (Adx == 0) Adx = 2;
                        if (Ady == 0) Ady = 2;
                        ret = string.Format("{0}X{1}", Adx, Ady);
                        break;
                    case ColEtrType.Karo:
                        ret = "DIAMOND";
                        break;
                }
                return ret;
            }
        }
        [System.Runtime.Serialization.OnDeserializing]
        private void SetOptionalFieldDefaults(StreamingContext Sc)
        {
        }
    }
    /// <summary>
    /// Hat Bilgileri
    /// </summary>
    [Serializable()]
    public class CLine
    {
        /// <summary>
        /// Begin Point x
        /// </summary>
        public float x1;
        /// <summary>
        /// End Point x
        /// </summary>
        public float x2;
        /// <summary>
        /// Begin Point y
        /// </summary>
        public float y1;
        /// <summary>
        /// End Point y
        /// </summary>
        public float y2;
        /// <summary>
        /// Genislik
        /// </summary>
        public int wd;
        /// <summary>
        /// Aci
        /// </summary>
        public int alpha;
        /// <summary>
        /// Cizgi Burush Rengi
        /// </summary>
        public System.Drawing.Color col;
    }
    /// <summary>
    /// Kolon Basit Donatı Küme Bilgileri
    /// </summary>
    [Serializable()]
    public class CKolon
    {
        /// <summary>
        /// Kimlik
        /// </summary>
        public string Name;
        /// <summary>
        /// Kolon Tıpı
        /// </summary>
        public KolonTipi Tip;
        /// <summary>
        /// Alt Kolon Oturması
        /// </summary>
        public KolonOturma Alt;
        /// <summary>
        /// Ust Kolon Oturması
        /// </summary>
        public KolonOturma Ust;
        /// <summary>
        /// Kolon Kesit a Degeri
        /// </summary>
        public double A;
        /// <summary>
        /// Kolon Kesit b Degeri
        /// </summary>
        public double B;
        /// <summary>
        /// Kolon Yukseligi
        /// </summary>
        public double H;
        /// <summary>
        /// Kolon Kotu
        /// </summary>
        public double Elev;
        /// <summary>
        /// Sol Kiris Ilişki Bilgileri
        /// </summary>
        public SKirDim KirL;
        /// <summary>
        /// Sag Kiris Ilişki Bilgileri
        /// </summary>
        public SKirDim KirR;
        /// <summary>
        /// Ust Kiris Ilişki Bilgileri
        /// </summary>
        public SKirDim KirT;
        /// <summary>
        /// Alt Kiris Ilişki Bilgileri
        /// </summary>
        public SKirDim KirB;
        /// <summary>
        /// İlk Etriyenin Alt Kapagindan Mesafesi
        /// </summary>
        public double Eas;
        /// <summary>
        /// Son Etriyenin Ust Kapagindan Mesafesi
        /// </summary>
        public double Eao;
        /// <summary>
        /// Etriye Dia
        /// </summary>
        public int EtrDia;
        /// <summary>
        /// Kolo Donatı Dia
        /// </summary>
        public int BarDia;
        /// <summary>
        /// Kolon Kesit Donatı Adedi X Yonu
        /// </summary>
        public int BarXRep;
        /// <summary>
        /// Kolon Kesit Donatı Adedi Y Yonu
        /// </summary>
        public int BarYRep;
        /// <summary>
        /// Kolon Kesit X Bolum Adeti
        /// </summary>
        public int DivX;
        /// <summary>
        /// Kolon Kesit Y Bolum Adedi
        /// </summary>
        public int DivY;
        /// <summary>
        /// Branchlarda Sonraki Kolona gore A
        /// </summary>
        public double NextA;
        /// <summary>
        /// Branchlarda Sonraki Kolona gore B
        /// </summary>
        public double NextB;
        /// <summary>
        /// Branchlarda Sonraki Kolona gore Yatay Kayma
        /// </summary>
        public double NextXDif;
        /// <summary>
        /// Branchlarda Sonraki Kolona gore Dusey Kayma
        /// </summary>
        public double NextYDif;
        /// <summary>
        /// Aciklama
        /// </summary>
        public string Desc;
        /// <summary>
        /// Etiket
        /// </summary>
        public object Tag;
        /// <summary>
        /// Kolon Tipi
        /// </summary>
        public string PTip;
        /// <summary>
        /// Kiris Adedi
        /// </summary>
        public int BenzerAdet;
        /// <summary>
        /// Temel Yuksekligi
        /// </summary>
        public double TemelYuk;
        /// <summary>
        /// Temelin Kapaktan Asagiya Mesafesi
        /// </summary>
        public double TemelDer;
        /// <summary>
        /// Uzun Etriye Haric/Dahil Donati Ara Mesafesi
        /// </summary>
        public double SarTop, SarBot;
        /// <summary>
        /// Uzun Etriye Kullanmak Istiyor mu ?
        /// </summary>
        public bool UseSarAll;
        /// <summary>
        /// Katsayı
        /// </summary>
        public double _cmf;
        /// <summary>
        /// Kolon Baglantı Mesafesi
        /// </summary>
        public double BindNext;
        /// <summary>
        /// Kolonu Ortadan Ust Uste Kapat
        /// </summary>
        public bool OverlapMiddle;
        /// <summary>
        /// Older streams lack these fields. ColumnListText is reset to "" before reading, so
        /// ColumnList parses an empty string instead of null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public string ColumnListText;
        /// <summary>
        /// Uzun Etriye ust baslangic
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public double EtrUBA;
        /// <summary>
        /// Ust Etriye Ara Karsilastirma
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public double EtrABA;
        [OptionalField(VersionAdded = 3)]
        public Braviro.Acad.EDistanceUnits Units;
        /// <summary>
        /// Not stored; it is empty after loading and has to be set again.
        /// </summary>
        [NonSerialized]
        public string FileName;
        /// <summary>
        /// Kolon Duzenleyici Otomasyonunda Atanan Kolon Isim Takımı
        /// </summary>
        public List<string> ColumnList
        {
            get
            {
                StringCollection ret = new StringCollection();
                List<string> lst = new List<string>();
                Braviro.Acad.XStr.sepStrList(ColumnListText, ',', ref ret);
                // Separators are tried in order ',', '-', ';'; the first that yields any item
                // wins, so a comma list containing dashes is never split on the dash.
                if (ret.Count < 1) Braviro.Acad.XStr.sepStrList(ColumnListText, '-', ref ret);
                if (ret.Count < 1) Braviro.Acad.XStr.sepStrList(ColumnListText, ';', ref ret);
                foreach (string item in ret) lst.Add(item);
                // The collection is only a parsing buffer; the returned list is a new copy on each
                // call.
                ret.Clear();
                return lst;
            }
        }
        /// <summary>
        /// Left Gap to Next Column
        /// </summary>
        public double GapL
        {
            // Half the width difference to the next column, shifted by the horizontal offset.
            // Example: A 60, NextA 40, NextXDif 5 gives GapL 15 and GapR 5; the two always sum to
            // A - NextA.
            get { return (A - NextA) / 2 + NextXDif; }
        }
        /// <summary>
        /// Right Gap to Next Column
        /// </summary>
        public double GapR
        {
            get { return (A - NextA) / 2 - NextXDif; }
        }
        /// <summary>
        /// Top Gap to Next Column
        /// </summary>
        public double GapT
        {
            // The vertical offset moves the gap from top to bottom, so GapT + GapB always equals B
            // - NextB.
            get { return (B - NextB) / 2 - NextYDif; }
        }
        /// <summary>
        /// Bottom Gap to Next Column
        /// </summary>
        public double GapB
        {
            get { return (B - NextB) / 2 + NextYDif; }
        }
        /// <summary>
        /// Kiris Kesitlerinden Enbuyük Yukseligi
        /// </summary>
        public double KirHt
        {
            get
            {
                double L = Math.Max(KirL.H, KirR.H);
                double R = Math.Max(KirT.H, KirB.H);
                return Math.Max(L, R);
            }
        }
        /// <summary>
        /// Kiris Kesitlerinden Enbuyük Olanın Konumu
        /// </summary>
        public string KirMax
        {
            get
            {
                // An exact double comparison against the maximum; on ties the order L, R, T, B
                // decides, and when all depths are 0 the result is "L".
                double H = KirHt;
                string ret = "";
                if (H == KirL.H) ret = "L";
                else if (H == KirR.H) ret = "R";
                else if (H == KirT.H) ret = "T";
                else if (H == KirB.H) ret = "B";
                return ret;
            }
        }
        public double Ln
        {
            get
            {
                List<double> lst = new List<double>();
                if (hasKirL) lst.Add(LnL);
                if (hasKirR) lst.Add(LnR);
                if (hasKirT) lst.Add(LnT);
                if (hasKirB) lst.Add(LnB);
                // With no beam on any side the clear height falls back to H; otherwise the
                // smallest clear height among the present beams wins.
                if (lst.Count <= 0) return H;
                return lst.Min();
            }
        }
        public double LnL
        {
            get
            {
                Braviro.Acad.XUnits KForr = new Braviro.Acad.XUnits(Braviro.Acad.EDistanceUnits.eMeters);
                KForr.CurrentValue = (KirL.Elev);
                Braviro.Acad.XUnits K = new Braviro.Acad.XUnits(Units);
                K.CurrentValue = KirL.H;
                // Clear height: beam-side elevation from metres to cm, minus the beam depth converted
                // from Units to cm, minus the column elevation taken as metres (times 100). Example:
                // Elev 3.00, KirL.Elev 6.00, beam H 0.50 m gives 600 - 50 - 300 = 250 cm.
                double Ret = KForr.AsCm - K.AsCm - Elev * 100;
                // Scales the cm result back to the column's units through _cmf; with metre units
                // _cmf is 0.01, so 250 cm becomes 2.5.
                Ret = Ret * _cmf;
                // Without a left beam the computed value is discarded and the full column height H
                // is used, so an empty KirL never yields a clear height.
                if (!hasKirL) Ret = H;
                return Ret;
            }
        }
        public double LnR
        {
            get
            {
                Braviro.Acad.XUnits KForr = new Braviro.Acad.XUnits(Braviro.Acad.EDistanceUnits.eMeters);
                KForr.CurrentValue = (KirR.Elev);
                Braviro.Acad.XUnits K = new Braviro.Acad.XUnits(Units);
                K.CurrentValue = KirR.H;
                double Ret = KForr.AsCm - K.AsCm - Elev * 100;
                Ret = Ret * _cmf;
                if (!hasKirR) Ret = H;
                return Ret;
            }
        }
        public double LnT
        {
            get
            {
                Braviro.Acad.XUnits KForr = new Braviro.Acad.XUnits(Braviro.Acad.EDistanceUnits.eMeters);
                KForr.CurrentValue = (KirT.Elev);
                Braviro.Acad.XUnits K = new Braviro.Acad.XUnits(Units);
                K.CurrentValue = KirT.H;
                double Ret = KForr.AsCm - K.AsCm - Elev * 100;
                Ret = Ret * _cmf;
                if (!hasKirT) Ret = H;
                return Ret;
            }
        }
        public double LnB
        {
            get
            {
                Braviro.Acad.XUnits KForr = new Braviro.Acad.XUnits(Braviro.Acad.EDistanceUnits.eMeters);
                KForr.CurrentValue = (KirB.Elev);
                Braviro.Acad.XUnits K = new Braviro.Acad.XUnits(Units);
                K.CurrentValue = KirB.H;
                double Ret = KForr.AsCm - K.AsCm - Elev * 100;
                Ret = Ret * _cmf;
                if (!hasKirB) Ret = H;
                return Ret;
            }
        }
        public double KirElevmax
        {
            get
            {
                List<double> lst = new List<double>();
                if (hasKirB) lst.Add(KirB.Elev);
                if (hasKirL) lst.Add(KirL.Elev);
                if (hasKirR) lst.Add(KirR.Elev);
                if (hasKirT) lst.Add(KirT.Elev);
                Braviro.Acad.XUnits HH = new Braviro.Acad.XUnits(Units);
                HH.CurrentValue = H;
                // With no beams, the top is column elevation plus H in cm, divided by 100. The
                // beam branch returns raw Elev values with no conversion, so both branches must
                // stay on the same scale.
                if (lst.Count <= 0) return (Elev * 100 + HH.AsCm) / 100;
                return lst.Max();
            }
        }
        /// <summary>
        /// A beam counts as present only when both its depth and width are positive; a zeroed
        /// SKirDim means no beam on that side.
        /// </summary>
        public bool hasKirL
        { get { return KirL.H > 0 && KirL.B > 0; } }
        public bool hasKirR
        { get { return KirR.H > 0 && KirR.B > 0; } }
        public bool hasKirT
        { get { return KirT.H > 0 && KirT.B > 0; } }
        public bool hasKirB
        { get { return KirB.H > 0 && KirB.B > 0; } }
        /// <summary>
        /// Maps the bottom seating to 0..2 and returns -1 for any other value. The order differs
        /// from TopIndex (Boyut and Arakat swap places), so the two cannot share a table.
        /// </summary>
        public int BottomIndex
        {
            get
            {
                int ret = -1;
                if (Alt == KolonOturma.Boyut) ret = 0;
                if (Alt == KolonOturma.Arakat) ret = 1;
                if (Alt == KolonOturma.Sonkat) ret = 2;
                return ret;
            }
        }
        public int TopIndex
        {
            get
            {
                int ret = -1;
                if (Ust == KolonOturma.Arakat) ret = 0;
                if (Ust == KolonOturma.Boyut) ret = 1;
                if (Ust == KolonOturma.Sonkat) ret = 2;
                return ret;
            }
        }
        public CKolon(Braviro.Acad.EDistanceUnits Unt)
        {
            Units = Unt;
            Braviro.Acad.XUnits K = new Braviro.Acad.XUnits(Unt);
            // _cmf is the factor from centimetres to the chosen unit: one unit in cm is inverted,
            // so m gives 0.01 and cm gives 1. Defaults below are written in cm and multiplied by
            // it.
            _cmf = 1.0 / K.AsCm;
            BenzerAdet = 1;
            Tip = KolonTipi.Rectangle;
            Alt = KolonOturma.Arakat;
            Ust = KolonOturma.Arakat;
            Name = "";
            Desc = "";
            EtrDia = 10;
            BarDia = 16;
            BarXRep = 2;
            BarYRep = 2;
            DivX = DivY = 0;
            // 10 cm and 20 cm end distances, stored in the column's own units.
            Eas = 10 * _cmf;
            Eao = 20 * _cmf;
            TemelYuk = 0;
            TemelDer = 0;
            OverlapMiddle = false;
            BindNext = 0;
            EtrABA = 0;
            EtrUBA = 0;
        }
        /// <summary>
        /// Runs before fields are read, so anything missing from older streams keeps these values
        /// instead of the type defaults.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetOptionalFieldDefaults(StreamingContext Sc)
        {
            Desc = "";
            Tag = null;
            PTip = "";
            BenzerAdet = 1;
            TemelDer = 0;
            TemelYuk = 0;
            // Records stored before Units existed are read with _cmf 1 and Units m. Fields present
            // in the stream overwrite these values after this handler runs.
            _cmf = 1;
            OverlapMiddle = false;
            BindNext = 0;
            ColumnListText = "";
            Units = Braviro.Acad.EDistanceUnits.eMeters;
        }
    }
    /// <summary>
    /// Aks Bilgileri
    /// </summary>
    [Serializable()]
    public class CAks : Braviro.Acad.XdBase, ICloneable
    {
        /// <summary>
        /// Aks Isimi
        /// </summary>
        public string Name;
        /// <summary>
        /// Aks Aciklamasi
        /// </summary>
        public string Desc;
        /// <summary>
        /// Aks Sol,Alt Kolon Kiris Mesafesi (Uzatma)
        /// </summary>
        public double S1U;
        /// <summary>
        /// Aks Sag,Ust Kolon Kiris Mesafesi (Uzatma)
        /// </summary>
        public double S2U;
        /// <summary>
        /// Aks Sol,Alt Kolon Kiris Mesafesi
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public double S1A;
        /// <summary>
        /// Aks Sag,Ust Kolon Kiris Mesafesi
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public double S2A;
        /// <summary>
        /// Kolon Kulanıcıler -DE KULLANILMIYOR-
        /// </summary>
        public double A; //Kolon
        /// <summary>
        /// Kiris ve Kat No
        /// </summary>
        public int Index;
        public string MainAxis;
        [NonSerialized]
        public double DistanceToNext;
        public string Handle;
        public static string AssmName
        {
            get { return typeof(CAks).Assembly.FullName; }
        }
        public CAks()
        {
            // Each new instance adds another handler to the AppDomain-wide event, and the handler
            // list keeps growing; the handler answers every unresolved name with this assembly so
            // stored type names bind here.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return typeof(CAks).Assembly;
        }
        public string _name { get { return Name; } }
        /// <summary>
        /// A shallow copy: reference fields such as strings are shared with the original.
        /// </summary>
        public CAks Clone(){return (CAks)this.MemberwiseClone();}
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
    //Kiris Bilgileri
    [Serializable()]
    public class CKiris : Braviro.Acad.XdBase, ICloneable
    {
        /// <summary>
        /// Aks Anahtarı
        /// </summary>
        public string MainAxis;
        /// <summary>
        /// Kiris Sistem Grubu
        /// </summary>
        public string Grup;
        /// <summary>
        /// Kiris - Name ve Elevation Properties Degerleri Olarak Kullanilır.
        /// </summary>
        public string Name;
        public string Desc;
        /// <summary>
        /// /Kapak Kotu-Nokta yeri ayarlama
        /// </summary>
        public double Elev;
        /// <summary>
        /// Kiris Kesit Genisligi
        /// </summary>
        public double b;
        /// <summary>
        /// Kiris Kesit Yuksekligi
        /// </summary>
        public double h;
        /// <summary>
        /// Kiris Uzunlugu
        /// </summary>
        public double L;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sol Kiriş Kapak 1
        /// </summary>
        public double S1UL;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sol Kiriş Kapak 2
        /// </summary>
        public double S2UL;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sag Kiriş Kapak 1
        /// </summary>
        public double S1UR;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sag Kiriş Kapak 2
        /// </summary>
        public double S2UR;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sol Kiriş Kapak 1
        /// </summary>
        public double S1BL;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sol Kiriş Kapak 2
        /// </summary>
        public double S2BL;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sag Kiriş Kapak 1
        /// </summary>
        public double S1BR;
        /// <summary>
        /// Kiris Aks-Sol Kolon Sag Kiriş Kapak 2
        /// </summary>
        public double S2BR;
        /// <summary>
        /// Kiris Donati Baslangic Sol
        /// </summary>
        public double dkL;
        /// <summary>
        /// Kiris Donati Baslangic Sag
        /// </summary>
        public double dkR;
        /// <summary>
        /// Kiris Sol Aks
        /// </summary>
        public string AksL;
        /// <summary>
        /// Kiris Sag Aks
        /// </summary>
        public string AksR;
        /// <summary>
        /// Kiris Sol Mesnet Turu
        /// </summary>
        public OturmaTipi MesnL;
        /// <summary>
        /// Kiris Sag Mesnet Turu
        /// </summary>
        public OturmaTipi MesnR;
        /// <summary>
        /// Kiris Etriye 1 Donati Cap
        /// </summary>
        public int EtrDia1;
        /// <summary>
        /// Kiris Etriye 1 Arasi
        /// </summary>
        public double EtrAra1;
        /// <summary>
        /// Kiris Etriye 2 Donati Cap
        /// </summary>
        public int EtrDia2;
        /// <summary>
        /// Kiris Etriye 2 Arasi
        /// </summary>
        public double EtrAra2;
        /// <summary>
        /// Kiris Etriye 3 Donati Cap
        /// </summary>
        public int EtrDia3;
        /// <summary>
        /// Kiris Etriye 3 Donati Arası
        /// </summary>
        public double EtrAra3;
        /// <summary>
        /// Kiris Etriye 2 Minimum Mesafesi
        /// </summary>
        public double EtrAra2Min;
        /// <summary>
        /// Kiris Etriye Uc Bosluk
        /// </summary>
        public double EtrBos;
        /// <summary>
        /// Kiris Etriye 2 Usttede Minimum Aktif mi?
        /// </summary>
        public bool UseEtr2Min;
        /// <summary>
        /// Kiris Cift Etriye Genisligi, tip==2
        /// </summary>
        public double DblEtrWd;
        /// <summary>
        /// Kiris Cift Etriye Ortadaki Arasi, tip==1
        /// </summary>
        public double DblEtrMid;
        public int DblEtrType;
        /// <summary>
        /// Kiris Cift Etriye Genisligi Tip==1, 2,pi
        /// </summary>
        [OptionalField]
        public double TrpEtrWd;
        /// <summary>
        /// Lc Mesafesini Kesit Yuksekliginin 2 katı alalım mı ?
        /// </summary>
        public bool use2h4Lc;
        /// <summary>
        /// Kiris Begin Uc Cut Position In Begin and End !!
        /// </summary>
        public double Lc;
        /// <summary>
        /// Kiris Adedi
        /// </summary>
        public int BenzerAdet;
        /// <summary>
        /// Kiris Icin Otomatik Kesit Olusturuldu Mu
        /// </summary>
        public bool useSection;
        //Kiris Donati Tipleri
        /// <summary>
        /// Mesnet Ust Donati Adedi
        /// </summary>
        public int monDia;
        /// <summary>
        /// Mesnet Ust Donati Adedi
        /// </summary>
        public int monQty;
        /// <summary>
        /// Ust Inek Sol Donati Capi
        /// </summary>
        public int uiLDia;
        /// <summary>
        /// Ust Inek Sol Donati Adedi
        /// </summary>
        public int uiLQty;
        /// <summary>
        /// Ust Inek Sag Donati Capi
        /// </summary>
        public int uiRDia;
        /// <summary>
        /// Ust Inek Sag Donati Adedi
        /// </summary>
        public int uiRQty;
        /// <summary>
        /// Ara Ust Donati Capi
        /// </summary>
        public int ackDia;
        /// <summary>
        /// Ara Ust Donati Adedi
        /// </summary>
        public int ackQty;
        /// <summary>
        /// Ust Inek Sol Donati Capi
        /// </summary>
        public int aiLDia;
        /// <summary>
        /// Ust Inek Sol Donati Adedi
        /// </summary>
        public int aiLQty;
        /// <summary>
        /// Ust Inek Sag Donati Capi
        /// </summary>
        public int aiRDia;
        /// <summary>
        /// Ust Inek Sag Donati Adedi
        /// </summary>
        public int aiRQty;
        /// <summary>
        /// Alt Saglamlastirici Sol-Sag Duzenle Cubuk
        /// </summary>
        public int govNOR;
        /// <summary>
        /// Alt Donati Capi
        /// </summary>
        public int govDia;
        /// <summary>
        /// Alt Saglamlastirici Adet
        /// </summary>
        public int govQty;
        /// <summary>
        /// Burgu Donati Capi
        /// </summary>
        public int cirDia;
        /// <summary>
        /// Burgu Donati V Adet
        /// </summary>
        public int cirVQty;
        /// <summary>
        /// Burgu Donati V Aktif
        /// </summary>
        public bool useCirV;
        /// <summary>
        /// Burgu Donati H Adet
        /// </summary>
        public int cirHQty;
        /// <summary>
        /// Burgu Donati H Aktif
        /// </summary>
        public bool useCirH;
        /// <summary>
        /// Optik Secim
        /// </summary>
        [NonSerialized]
        public double X;
        /// <summary>
        /// Sol Etriye Arasi 1 Nesnesi
        /// </summary>
        [NonSerialized]
        public ObjectId[] IdEtr1;
        /// <summary>
        /// Sol Etriye Arasi 2 Nesnesi
        /// </summary>
        [NonSerialized]
        public ObjectId[] IdEtr2;
        /// <summary>
        /// Sol Etriye Arasi 3 Nesnesi
        /// </summary>
        [NonSerialized]
        public ObjectId[] IdEtr3;
        /// <summary>
        /// Yukarı Donati Nesneleri
        /// </summary>
        [NonSerialized]
        public ObjectId IdCirH;
        /// <summary>
        /// Asagı Donati Nesneleri
        /// </summary>
        [NonSerialized]
        public ObjectId[] IdCirV;
        /// <summary>
        /// Donati Kesit Ismi
        /// </summary>
        [NonSerialized]
        public string SectionName;
        /// <summary>
        /// Donati Nesneleri Ack
        /// </summary>
        [NonSerialized]
        public ObjectId IdAck;
        /// <summary>
        /// Mesnet Donati Nesneleri
        /// </summary>
        [NonSerialized]
        public ObjectId IdMon;
        /// <summary>
        /// Saglamlastirici Donati Nesneleri
        /// </summary>
        [NonSerialized]
        public ObjectId IdGov;
        /// <summary>
        /// Ust Inek Donati Nesneleri
        /// </summary>
        [NonSerialized]
        public ObjectId IdUIL;
        /// <summary>
        /// Ara Inek Donati Nesneleri
        /// </summary>
        [NonSerialized]
        public ObjectId IdAIL;
        public static string AssmName
        {
            get { return typeof(CKiris).Assembly.FullName; }
        }
        /// <summary>
        /// Used only by the constructors to scale cm defaults; it is private and not persisted in a
        /// way the loader resets.
        /// </summary>
        private double _cmf = 1;
        public CKiris(double Cmf)
        {
            _cmf = Cmf;
            EtrAra1 = 10 * _cmf;
            EtrAra2 = 15 * _cmf;
            EtrDia1 = 10;
            EtrAra2Min = 100 * _cmf;
            UseEtr2Min = true;
            DblEtrType = 2;
            DblEtrWd = 60 * _cmf;
            TrpEtrWd = 100 * _cmf;
            DblEtrMid = 0;
            use2h4Lc = true;
            EtrBos = 5 * _cmf;
            useSection = false;
            BenzerAdet = 1;
            cirDia = 10;
            cirHQty = 1;
            cirVQty = 1;
            useCirH = false;
            useCirV = false;
        }
        /// <summary>
        /// Unlike the scaled constructor, this one allocates the ObjectId arrays and nulls the ids;
        /// objects made with CKiris(double) keep those arrays null.
        /// </summary>
        public CKiris()
        {
            EtrAra1 = 10 * _cmf;
            EtrAra2 = 15 * _cmf;
            EtrDia1 = 10;
            EtrAra2Min = 100 * _cmf;
            UseEtr2Min = true;
            DblEtrType = 2;
            DblEtrWd = 60 * _cmf;
            TrpEtrWd = 100 * _cmf;
            DblEtrMid = 0;
            use2h4Lc = true;
            EtrBos = 5 * _cmf;
            useSection = false;
            BenzerAdet = 1;
            //ciroz
            cirDia = 10;
            cirHQty = 1;
            cirVQty = 1;
            useCirH = false;
            useCirV = false;
            IdEtr1 = new ObjectId[3];
            IdEtr2 = new ObjectId[3];
            IdEtr3 = new ObjectId[3];
            IdCirH = ObjectId.Null;
            IdCirV = new ObjectId[3];
            IdAck = ObjectId.Null;
            IdMon = ObjectId.Null;
            IdGov = ObjectId.Null;
            IdUIL = ObjectId.Null;
            IdAIL = ObjectId.Null;
            SectionName = ""; 
        }
      /// <summary>
      /// Non-serialized ObjectId fields are rebuilt here, because deserialization skips
      /// constructors and would leave them null.
      /// </summary>
      [System.Runtime.Serialization.OnDeserializing]
      private void SetOptionalFieldDefaults(StreamingContext Sc)
        {
            cirDia = 10;
            cirHQty = 1;
            cirVQty = 1;
            useCirH = false;
            useCirV = false;
            // On load, TrpEtrWd defaults to 100 with no unit scaling, unlike the constructors,
            // which multiply it by _cmf.
            TrpEtrWd = 100;
            IdEtr1 = new ObjectId[3];
            IdEtr2 = new ObjectId[3];
            IdEtr3 = new ObjectId[3];
            IdCirH = ObjectId.Null;
            IdCirV = new ObjectId[3];
            IdAck = ObjectId.Null;
            IdMon = ObjectId.Null;
            IdGov = ObjectId.Null;
            IdUIL = ObjectId.Null;
            IdAIL = ObjectId.Null;
            SectionName = ""; 
        }
        /// <summary>
        /// Shallow copy: the ObjectId arrays are shared between the original and the clone, so
        /// writing into one array changes both.
        /// </summary>
        public CKiris Clone() { return (CKiris)this.MemberwiseClone(); }
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// The string is fixed text and does not follow the namespace this class is declared in.
        /// </summary>
        public static string TypeName = "LANTAVO.Def.CKiris";
    }
    /// <summary>
    /// Kiris Siistem Grup Bilgileri
    /// </summary>
    [Serializable()]
    public class CKirGrp : Braviro.Acad.XdBase
    {
        public string MainAxis;
        public string Grup;
        [OptionalField(VersionAdded=2)]
        public string Sistem;
        public bool UseUI;
        public bool UseAI;
        public bool UseGov;
        public bool isGovFull;
        public int QGov;
        public int GovDia;
        public double B;
        public double H;
        public double Elev;
        public int BenzerAdet;
        public static string AssmName
        {
            get { return typeof(CKirGrp).Assembly.FullName; }
        }
        /// <summary>
        /// Sistem starts empty for new groups; the loader sets the same value for streams that lack
        /// it.
        /// </summary>
        public CKirGrp() { BenzerAdet = 1; Sistem = ""; }

        [System.Runtime.Serialization.OnDeserializing]
        private void SetOptionalFieldDefaults(StreamingContext Sc)
    {
                Sistem = "";
             }
    }
    [Serializable()]
    public class CKesit : Braviro.Acad.XdBase
    {
        /// <summary>
        /// Converts a beam to a section by copying its dimensions and tie settings. Name, EtrMid
        /// and GovRows are not set and keep their defaults; the first tie diameter becomes EtrDia.
        /// </summary>
        public static implicit operator CKesit(CKiris Kir)
        { return new CKesit() { B=Kir.b, DblEtrType=Kir.DblEtrType, Ea1=Kir.EtrAra1, Ea2=Kir.EtrAra2, EtrDia=Kir.EtrDia1, H=Kir.h, Kiris=Kir.Name, DblEtrWd=Kir.DblEtrWd, TrpEtrWid=Kir.TrpEtrWd, cirDia=Kir.cirDia, cirHQty=Kir.cirHQty, cirVQty=Kir.cirVQty, useCirH=Kir.useCirH, useCirV=Kir.useCirV };
        }
        /// <summary>
        /// Donati Ismi
        /// </summary>
        public string Name;
        /// <summary>
        /// Kiris Ismi
        /// </summary>
        public string Kiris;
        /// <summary>
        /// Donati Kesit Genisligi
        /// </summary>
        public double B;
        /// <summary>
        /// Donati Kesit Yuksekligi
        /// </summary>
        public double H;
        /// <summary>
        /// Etriye Arasi 1
        /// </summary>
        public double Ea1;
        /// <summary>
        /// Etriye Arasi 2
        /// </summary>
        public double Ea2;
        /// <summary>
        /// Etriye Donati Capi
        /// </summary>
        public int EtrDia;
        /// <summary>
        /// Etriye Orta Mesafesi
        /// </summary>
        public double EtrMid;
        /// <summary>
        /// Tip Cift-Genisletme-Burgusu
        /// </summary>
        public int DblEtrType;
        /// <summary>
        /// Etrinin Donatı Ortası Genisligi 
        /// </summary>
        public double DblEtrWd;
        /// <summary>
        /// Etrinin Donatı Ortası Genisligi
        /// </summary>
        [OptionalField]
        public double TrpEtrWid;
        /// <summary>
        /// Guvenlik Saglamlastırıcı Adeti
        /// </summary>
        public int GovRows;
        /// <summary>
        /// Burgu Donati Dia
        /// </summary>
        public int cirDia;
        /// <summary>
        /// Dikey Burgu Adeti
        /// </summary>
        public int cirVQty;
        /// <summary>
        /// Dikey Burgu Aktif mi ?
        /// </summary>
        public bool useCirV;
        /// <summary>
        /// Yatay Burgu Adeti
        /// </summary>
        public int cirHQty;
        /// <summary>
        /// Yatay Burgu Aktif mi?
        /// </summary>
        public bool useCirH;
        /// <summary>
        /// Kesit - Donati Block Id
        /// </summary>
        [NonSerialized]
        public ObjectId Id;
        /// <summary>
        /// Etriye1 Nesne
        /// </summary>
        [NonSerialized]
        public ObjectId Etr1Id;
        /// <summary>
        /// Etriye2 Nesne
        /// </summary>
        [NonSerialized]
        public ObjectId Etr2Id;
        /// <summary>
        /// Etriye3  Aks Arası Nesne
        /// </summary>
        [NonSerialized]
        public ObjectId Etr3Id;
        /// <summary>
        /// Dikey Burgu Nesne
        /// </summary>
        [NonSerialized]
        public ObjectId CirVId;
        /// <summary>
        /// Yatay Burgu Nesnesi
        /// </summary>
        [NonSerialized]
        public ObjectId CirHId;
        public static string AssmName
        { get { return typeof(CKesit).Assembly.FullName; } }

        [System.Runtime.Serialization.OnDeserializing]
        private void SetOptionalFieldDefaults(StreamingContext Sc)
        {
            // Streams written before TrpEtrWid existed load it as 100 rather than 0.
            TrpEtrWid = 100;
        }
    }
    [Serializable()]
    public class CWorkspace : Braviro.Acad.XdBase
    {
        /// <summary>
        /// Kullanlan Donati Capi
        /// </summary>
        public int TekDia;
        /// <summary>
        /// Kullanilan Donati Adedi
        /// </summary>
        public string TekQty;
        public static string AssmName
        {
            get { return typeof(CWorkspace).Assembly.FullName; }
        }
    }
}
