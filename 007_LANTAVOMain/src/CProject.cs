using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Braviro.Acad;

namespace LANTAVO.Main
{
	/// <summary>
	/// Projeye ait Bilgileri barÄ±ndÄ±ran ve dosyaya kaydedilen sÄ±nÄ±f
	/// </summary>
	[Serializable()]
	public class CProject : XdBase, ICloneable
	{
		/// <summary>
		/// These lists stay in the project unit: mm, cm and m versions of the same lengths.
		/// </summary>
		[NonSerialized]
		const string RNDVALSMM = "1500;2000;3000;4000;4500;6000;9000;12000";
		[NonSerialized]
		const string RNDVALSCM = "150;200;300;400;450;600;900;1200";
		[NonSerialized]
		const string RNDVALSMT = "1.5;2;3;4;4.5;6;9;12";
		[NonSerialized]
		const string MGYUVRMM = "3000;6000;12000";
		[NonSerialized]
		const string MGYUVRCM = "300;600;1200";
		[NonSerialized]
		const string MGYUVRMT = "3;6;12";

		/// <summary>
		/// Standart sembolik Beton sÄ±nÄ±fÄ± dizisi
		/// </summary>
		[NonSerialized]
		public static readonly String[] CONCRT = new string[] { "C16", "C18", "C20", "C25", "C30", "C35", "C40", "C45", "C50" };

		/// <summary>
		/// Standart sembolik DonatÄ± sÄ±nÄ±fÄ± dizisi
		/// </summary>
		[NonSerialized]
		public static readonly String[] STEEL = new string[] { "S220", "S420", "S500" };
		/// <summary>
		/// Standart Beton sÄ±nÄ±flarÄ±na karÅŸÄ±lÄ±k gelen dayanÄ±m deÄerleri
		/// </summary>
		[NonSerialized]
		public static readonly Double[] fctds = new Double[]{
				0.9333333333333332,
				1.0,
				1.0666666666666667,
				1.2,
				1.2666666666666666,
				1.4000000000000001,
				1.4666666666666668,
				1.5333333333333332,
				1.6666666666666667};
		/// <summary>
		/// Standart DonatÄ± SÄ±nÄ±flarÄ±na karÅŸÄ±lÄ±k gelen dayanÄ±m deÄerleri
		/// </summary>

		[NonSerialized]
		public static readonly Double[] fyds = new Double[]{
				191.30434782608697,
				365.21739130434787,
				434.7826086956522};
		/// <summary>
		/// Projeyi dosyaya kaydeden modÃ¼lÃ¼n isim ve versiyon bilgileri
		/// </summary>
		public static string AssmName
		{
			get
			{
				Type typ = typeof(CProject);
				// The full name includes the assembly version, so it identifies the module that
				// saved the project.
				return typ.Assembly.FullName;
			}
		}
		/// <summary>
		/// BoÅŸ baÅŸlatÄ±cÄ±
		/// </summary>
		public CProject()
		{
			// Loaded projects resolve to this assembly, so saved types bind whatever assembly name
			// was written into the stream.
			AppDomain.CurrentDomain.AssemblyResolve +=
			  CurrentDomain_AssemblyResolve;
			this.FirstDrawingVersion = "";
			this.LastDrawingVersion = "";
			// Units must be set before setDefaults, because setDefaults uses it to choose the
			// unit-specific values.
			this.Units = DpUnit.Santimetre;
			setDefaults();
		}
		/// <summary>
		/// Ã§alÄ±ÅtÄ±ÄrÄ±labilir modÃ¼lÃ¼n atanmasÄ± (Braviro.Acad Versiyon 2010 kullanmak gerekiyor.)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			Type typ = typeof(CProject);
			// Every failed lookup in the domain is answered with this assembly, whatever name was
			// requested.
			return typ.Assembly;
		}

		/// <summary>
		/// Parametreleri Default DeÄerlerine Ãevirir(Ä°lk kez ÅizilmiÅ Olan)
		/// </summary>
		public void setDefaults()
		{
			this.PaftaOlcek = 20;
			this._cizen = "";
			this._kontrol = "";
			this._onay = "";
			this.Stil = "";
			this.PozType = "00";
			this._AderU = 50;
			this._AderA = 50;
			this._AderG = 50;
			this.AderKol = 50;
			this.AderU_1 = 38;
			this.AderA_1 = 38;
			this.AderG_1 = 38;
			this._useSmallVal4Ader = false;
			this.UstIlAl = 4;
			this.AltIlAl = 4;
			this.useFirAlt = false;
			this.useFirKonsol = false;
			this._roundcorners = true;
			this._roundrad = 0;
			this._useGovDesc = true;
			this._useUilDesc = true;
			this._useAilDesc = true;
			this._useMonDesc = false;
			this._useAckDesc = false;
			this.useCompactTable = false;
			this._mettablo = TableType.Normal;
			this.use2h4Lc = true;
			this.EtrDia1 = 10;
			this.DblEtrType = 2;
			this.cirDia = 10;
			this.useCirH = false;
			this.useCirV = false;
			this.LastPozNo = 1;
			this.RevNo = 0;
			this.PaftaNo = "";
			this.RevBy = "";
			this.RevSeb = "";
			this.RevNote = "";

			// RevDate holds whole seconds from 1970-01-01 to today's local midnight, so every save
			// on the same day gets the same value.
			TimeSpan t = DateTime.Today - new DateTime(1970, 1, 1);
			this.RevDate = System.Convert.ToInt64(t.TotalSeconds);

			this.EtkType = EtiketTipi.Normal;
			this.DbUnitFactor = 1;
			this._DIMLFAC = 1;
			this._standard = "TS-500";
			this._betonsnf = "C35";
			// _betonidx and _celikidx must match the positions of _betonsnf and _celiksnf in
			// CONCRT and STEEL.
			this._betonidx = 5;
			this._celiksnf = "S420";
			this._celikidx = 1;
			this._kolbetsnf = "C35";
			this._kolbetidx = 5;
			this._kolcelsnf = "S420";
			this._kolcelidx = 1;
			this.AraOku = 0;
			this.ShowBkmTxt = true;
			this.ShowSingleBkm = true;
			this.FirstDrawingVersion = "";
			this.LastDrawingVersion = "";
			this.useKirGonyeHx = false;
			this.useKirFirHx = false;
			this.useKirEtrL = false;
			this.SignFormat = 131;
			// These unit-dependent values are the same quantities scaled by 10 or 1000. For
			// example, a cover of 2.5 cm equals 25 mm and 0.025 m.
			switch(Units)
			{
				case DpUnit.Metre:
					this.setDefaultsM();
					break;
				case DpUnit.Milimetre:
					this.setDefaultsMM();
					break;
				case DpUnit.Santimetre:
					this.setDefaultsCM();
					break;
			}
		}

		/// <summary>
		/// Centimetre defaults. Cover is 2.5, and the full bar length of 1200 matches the 12 m
		/// entries in the lists.
		/// </summary>
		private void setDefaultsCM()
		{
			_paspay = 2.5;
			PasPayCol = 2.5;
			PasPayExt = 7.5;
			PasPayKolAlt = 10;
			PasPayKolUst = 7.5;
			SecGap = 2.5;
			this._tamboy = 1200;
			this._mingonye = 20;
			this._roundval = 5;
			this._roundprox2full = 25;
			this._etrara1 = 10.0;
			this._etrara2 = 20.0;
			this.EtrAra2Min = 100;
			this.DblEtrWd = 60;
			this.TrpEtrWd = 100;
			this._etrbos = 5.0;
			this.EtrKanca = 10.0;
			this.BkmTxtHt = 4.0;
			this.KirNameTxtHt = 10;
			this.ColNameTxtHt = 10;
			this._pozlblscl = 1.0;
			BalonScale = 10.0;
			// RndVals and MGYuv are semicolon-separated length lists in the current unit.
			this.RndVals = RNDVALSCM;
			this.MGYuv = MGYUVRCM;
			this.KirGonyeHx = 10.0;
			this.KirFirkHx = 15.0;
		}

		/// <summary>
		/// Millimetre defaults are the centimetre values times 10.
		/// </summary>
		private void setDefaultsMM()
		{
			_paspay = 25;
			PasPayCol = 25;
			PasPayExt = 75;
			PasPayKolAlt = 100;
			PasPayKolUst = 75;
			SecGap = 25;
			this._tamboy = 12000;
			this._mingonye = 200;
			this._roundval = 50;
			this._roundprox2full = 250;
			this._etrara1 = 100.0;
			this._etrara2 = 200.0;
			this.EtrAra2Min = 1000;
			this.DblEtrWd = 600;
			this.TrpEtrWd = 1000;
			this._etrbos = 50;
			this.EtrKanca = 100;
			this.BkmTxtHt = 40;
			this.KirNameTxtHt = 100;
			this.ColNameTxtHt = 100;
			this._pozlblscl = 10;
			BalonScale = 100;
			this.RndVals = RNDVALSMM;
			this.MGYuv = MGYUVRMM;
			this.KirGonyeHx = 100.0;
			this.KirFirkHx = 150.0;
		}

		/// <summary>
		/// Metre defaults are the centimetre values divided by 100.
		/// </summary>
		private void setDefaultsM()
		{
			_paspay = 0.025;
			PasPayCol = 0.025;
			PasPayExt = 0.075;
			PasPayKolAlt = 0.10;
			PasPayKolUst = 0.075;
			SecGap = 0.025;
			this._tamboy = 12;
			this._mingonye = 0.2;
			this._roundval = 0.05;
			this._roundprox2full = 0.25;
			this._etrara1 = 0.1;
			this._etrara2 = 0.2;
			this.EtrAra2Min = 1;
			this.DblEtrWd = 0.6;
			this.TrpEtrWd = 1;
			this._etrbos = 0.05;
			this.EtrKanca = 0.1;
			this.BkmTxtHt = 0.04;
			this.KirNameTxtHt = 0.1;
			this.ColNameTxtHt = 0.1;
			// _pozlblscl goes 0.01 / 1 / 10 for metres, centimetres and millimetres, in step with
			// the unit size.
			this._pozlblscl = 0.01;
			BalonScale = 0.1;
			this.RndVals = RNDVALSMT;
			this.MGYuv = MGYUVRMT;
			this.KirGonyeHx = 0.1;
			this.KirFirkHx = 0.15;
		}

		/// <summary>
		/// Kolondan isteniyorsa veya girilmiÅsse burdaki deÄer kullanÄ±lÄ±yor. BilinÃ§li bir deÄer olmalÄ± bu projelerde.
		/// </summary>
		public double KolonLb
		{
			get
			{
				// Anchorage length is 0.12 * fyd / fctd, in bar diameters, using the
				// column-specific classes. The indices come from the stored class names, and fyds
				// and fctds must stay aligned with STEEL and CONCRT.
				int idx = this.KolCelIdx;
				double fyd = fyds[idx];
				idx = this.KolBetIdx;
				double fctd = fctds[idx];
				// Example: S420 (fyd 365.217) with C35 (fctd 1.4) gives 0.12 * 365.217 / 1.4,
				// about 31.3.
				double nl = (0.12 * fyd) / fctd;
				return nl;
			}
		}

        /// <summary>
        /// Same anchorage formula as KolonLb, but it uses the classes shared by columns and beams.
        /// </summary>
        public double GenLb
		{
			get
			{
				// With the defaults S420 and C35, this gives about 31.3. With S220 (191.304) and
				// C20 (1.0667), it gives about 21.5.
				int idx = this.CelikIdx;
				double fyd = fyds[idx];
				idx = this.BetonIdx;
				double fctd = fctds[idx];
				double nl = (0.12 * fyd) / fctd;
				return nl;
			}
		}
		/// <summary>
		/// Scale to Viewport
		/// </summary>
		public double POF
		{
			get
			{
				// 20 is the reference scale. PaftaOlcek 20 gives 1.0, and 50 gives 2.5.
				return PaftaOlcek / 20.0;
			}
		}
		#region Private Variablez
		/// <summary>
		/// Ãizen Ä°nsan
		/// </summary>
		private string _cizen;
		/// <summary>
		/// Kontrol Eden Ä°nsan
		/// </summary>
		private string _kontrol;
		/// <summary>
		/// Onaylayan MÃ¼hendis
		/// </summary>
		private string _onay;
		/// <summary>
		/// Pasodaki PaftasÄ±n Ä°Ã§eriÄi
		/// </summary>
		[OptionalField(VersionAdded = 11)]
		private string _paftano;
		/// <summary>
		/// Pasodaki En Son Revizyonun Ä°Ã§eriÄi
		/// </summary>
		[OptionalField(VersionAdded = 11)]
		private string _revby;
		/// <summary>
		/// Pasodaki En Son Revizyonun Ä°Ã§eriÄi
		/// </summary>
		[OptionalField(VersionAdded = 11)]
		private string _revseb;
		private Double _paspay;
		/// <summary>
		/// DonatÄ± Fizisel Boyu
		/// </summary>
		private Double _tamboy;
		/// <summary>
		/// H Aderleri 
		/// </summary>
		private int _AderA;
		/// <summary>
		/// U Aderleri 
		/// </summary>
		private int _AderU;
		/// <summary>
		/// G Aderleri 
		/// </summary>
		private int _AderG;

		/// <summary>
		/// 1.kat H Aderleri 
		/// </summary>
		[OptionalField(VersionAdded = 14)]
		public int AderA_1;
		/// <summary>
		/// 1. kat U Aderleri 
		/// </summary>
		[OptionalField(VersionAdded = 14)]
		public int AderU_1;
		/// <summary>
		/// 1. kat G Aderleri 
		/// </summary>
		[OptionalField(VersionAdded = 14)]
		public int AderG_1;

		/// <summary>
		/// KÃ¼Ã§Ã¼k deÄerliler iÃ§in default Ader deÄeri
		/// </summary>
		private bool _useSmallVal4Ader;

		/// <summary>
		/// Seri Kodu
		/// </summary>
		public string Stil;

		/// <summary>
		/// Pozlarda YuvarlaklÄ±klar
		/// </summary>
		private bool _roundcorners;
		/// <summary>
		/// Pozlarda YuvarlaklÄ±klar iÃ§in sÄ±nÄ±r 
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		private double _roundval;
		/// <summary>
		/// Pozlarda YuvarlaklÄ±klar iÃ§in tam donatÄ± yuvarlama
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		private double _roundprox2full;
		[OptionalField(VersionAdded = 3)]
		public int RevNo;
		/// <summary>
		/// Metraj Tablosu Scriptlerinde 'LIST-METRAJ-COMPACT-TABLE' seÃ§eneÄi
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		public bool useCompactTable;
		/// <summary>
		/// AÃ§Ä±klamalarÄ±n metraja dahil edilmesi - GÃ¶vde DonatÄ±
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _useGovDesc;
		/// <summary>
		/// AÃ§Ä±klamalarÄ±n metraja dahil edilmesi - Ãst DonatÄ±
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _useUilDesc;
		/// <summary>
		/// AÃ§Ä±klamalarÄ±n metraja dahil edilmesi - Alt DonatÄ±
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _useAilDesc;
		/// <summary>
		/// AÃ§Ä±klamalarÄ±n metraja dahil edilmesi - Mesnetlendirme DonatÄ±
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _useMonDesc;
		/// <summary>
		/// AÃ§Ä±klamalarÄ±n metraja dahil edilmesi - DonatÄ±yÄ± karÅÄ±laÅtÄ±rma deÄerlendirmesine katÄ±l
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _useAckDesc;
		/// <summary>
		/// PaftaiÃ§i bÃ¶lÃ¼mde bkm aÃ§Ä±kalamalarÄ±
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		public double BkmTxtHt;
		/// <summary>
		/// Poz Etiketlerinin OranÄ± Default 1
		/// Block Scale of Pozlar.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private double _pozlblscl;
		/// <summary>
		/// Pozlarda Boyuna DonatÄ± AralÄ±klarÄ±
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		private double _etrara1;
		/// <summary>
		/// Pozlarda Boyuna DonatÄ± AralÄ±klarÄ±
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		private double _etrara2;
		/// <summary>
		/// Pozlarda EnboyuÃ§ Etriye Ãapi
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public int EtrDia1;
		/// <summary>
		/// Pozlarda 2. Enlemesine DonatÄ± Ä°Ã§in AralÄ±k deÄer
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public double EtrAra2Min;
		/// <summary>
		/// Pozlarda Ãift Perde DonatÄ± GeniÅliÄi
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public double DblEtrWd;
		/// <summary>
		/// Pozlarda ÃÃ§lÃ¼ Perde DonatÄ± GeniÅliÄi
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public double TrpEtrWd;
		/// <summary>
		/// Pozlarda Boyuna DonatÄ± BoÅ
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		private double _etrbos;
		/// <summary>
		/// Enine DonatÄ± Ãapi ( Hem mgEtr hemde Perde Ä°Ã§in )
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public int cirDia;
		/// <summary>
		/// Poz Enine DonatÄ± Deseni olarak YatayÃ§em Ã§eken(Ã‡ember)
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public bool useCirH;
		/// <summary>
		/// Poz Enine DonatÄ± Deseni olarak DikeyÃ§em Ã§eken(Ã‡ember): Dikey Ã§ember dikey dizilemez,bu yÃ¼zden araya bazÄ± donatÄ±larÄ± gÃ¶steren bir Ã§izim yapÄ±lmayacak.
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public bool useCirV;
		/// <summary>
		/// Pozlarda paspayÄ± dÄ±ÅÄ±n Ã¶lÃ§Ã¼lerini 2 veya 4 koordinattaki L ile Ã§ek (True iken 2 )
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public bool use2h4Lc;
		/// <summary>
		/// True: 2 halinde sol alttaki,4 halinde sol alt ve saÄ ÃƒÅ¸sttekini Ã¶lÃ§er
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		public bool Lc;

		/// <summary>
		/// Poz numaralarÄ± List Ã§izgileri ifadesi iÃ§in girilen "00-xx" numarasÄ±
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		public string PozType;

		/// <summary>
		/// Paftaca Sonraki Kaydedilen Pozun Numara, artarak artÄ±yor
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		public int LastPozNo;

		/// <summary>
		/// Revizyon veya Proje kaydedilme tarihi
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		public long RevDate;

		/// <summary>
		/// Son revizyonun aÃ§Ä±klamasÄ± bulunur
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		public string RevNote;

		/// <summary>
		/// Balon Ã§izimi iÃ§in Ã¶lÃ§ek
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		public double BalonScale;

		/// <summary>
		/// Etiket aÃ§Ä±klama ayarÄ±
		/// </summary>
		[OptionalField(VersionAdded = 6)]
		public EtiketTipi EtkType;

		[OptionalField(VersionAdded = 7)]
		private Double _mingonye;
		[OptionalField(VersionAdded = 7)]
		private Double _roundrad;
		/// <summary>
		/// Ã‡izimin Veri TabanÄ± BirimiÃ§arpanÄ±
		/// </summary>
		[OptionalField(VersionAdded = 8)]
		public double DbUnitFactor;

		[OptionalField(VersionAdded = 9)]
		private double _DIMLFAC;
		#region Metraj Secenelleri
		/// <summary>
		/// Pafta Metraj Tablosu
		/// </summary>
		[OptionalField(VersionAdded = 10)]
		private TableType _mettablo;
		/// <summary>
		/// Metraj Dili
		/// </summary>
		[OptionalField(VersionAdded = 11)]
		private MetLang _metlang;
		[OptionalField(VersionAdded = 11)]
		private Boolean _saveasdefault;
		#endregion
		/// <summary>
		/// Projenin standardi
		/// </summary>
		[OptionalField(VersionAdded = 11)]
		private string _standard;
		/// <summary>
		/// Beton SÄ±nÄ±fÄ±nÄ±n sembol
		/// </summary>
		[OptionalField(VersionAdded = 11)]
		private string _betonsnf;

		/// <summary>
		/// Ãlceklendirmenin GÃ¶rÃ¼neceÄi Default Pafta BirimÃ§ersin CinsiydiÄiDeÄer 20
		/// </summary>
		[OptionalField(VersionAdded = 12)]
		public double PaftaOlcek;

		[OptionalField(VersionAdded = 13)]
		public double UstIlAl;
		[OptionalField(VersionAdded = 13)]
		public double AltIlAl;
		[OptionalField(VersionAdded = 13)]
		public bool useFirAlt;
		[OptionalField(VersionAdded = 13)]
		public bool useFirKonsol;

		[OptionalField(VersionAdded = 14)]
		public double EtrKanca;

		[OptionalField(VersionAdded = 15)]
		public int AraOku;

		[OptionalField(VersionAdded = 16)]
		public double SecGap;

		/// <summary>
		/// Kirisin ismini pafta iÅlemlerinde kullanÄ±lacak default yazÄ± boyu.
		/// </summary>
		[OptionalField(VersionAdded = 16)]
		public double KirNameTxtHt;

		[OptionalField(VersionAdded = 17)]
		public int DblEtrType;

		[OptionalField(VersionAdded = 18)]
		public double PasPayCol;

		/// <summary>
		/// Kiris veya dÄ±ÅtaÅÄ±yÄ±cÄ± (Ã¶zel donatÄ±) minimum paspayÄ± mesafesi 
		/// </summary>
		[OptionalField(VersionAdded = 19)]
		public double PasPayExt;

		[OptionalField(VersionAdded = 19)]
		public bool ShowSingleBkm;

		/// <summary>
		/// Çizim ilk olarak ÅŸu sÃ¼rÃ¼m ile kaydedildi.
		/// </summary>
		[OptionalField(VersionAdded = 20)]
		public string FirstDrawingVersion;

		/// <summary>
		/// Çizim en son olarak ÅŸu sÃ¼rÃ¼m ile kaydedildi.
		/// </summary>
		[OptionalField(VersionAdded = 20)]
		public string LastDrawingVersion;

		/// <summary>
		/// Kolon isim yazÄ±sÄ± yazÄ± yÃ¼ksekliÄi
		/// </summary>
		[OptionalField(VersionAdded = 21)]
		public double ColNameTxtHt;

		[OptionalField(VersionAdded = 21)]
		public string RndVals;

		[OptionalField(VersionAdded = 22)]
		public string MGYuv;

		[OptionalField(VersionAdded = 22)]
		public double KirGonyeHx;

		[OptionalField(VersionAdded = 22)]
		public double KirFirkHx;

		[OptionalField(VersionAdded = 22)]
		public bool useKirGonyeHx;

		[OptionalField(VersionAdded = 22)]
		public bool useKirFirHx;

		[OptionalField(VersionAdded = 22)]
		public bool useKirEtrL;

		public bool ShowBkmTxt;
		/// <summary>
		/// Birim Bilgileri
		/// </summary>
		private DpUnit units;
		/// <summary>
		/// Dimension to SC Unit Factor
		/// </summary>
		public double UF;

		#region üst sürümlere dahil edilmeyenler (v22-, dili,şartname,sınıfları desteklemiyor)
		/// <summary>
		/// Ader adetleri hangi deÄerden itibaren 3e yÃ¼kselsin ?
		/// </summary>
		[OptionalField(VersionAdded = 23)]
		public int AderKol;
		/// <summary>
		/// Beton SÄ±nÄ±fÄ±nÄ±n dizideki index Numarasi
		/// </summary>
		[OptionalField(VersionAdded = 23)]
		public int _betonidx;
		[OptionalField(VersionAdded = 23)]
		public int _celikidx;
		[OptionalField(VersionAdded = 23)]
		public int _kolcelidx;
		/// <summary>
		/// Beton SÄ±nÄ±fÄ±nÄ±n dizideki index Numarasi
		/// </summary>
		[OptionalField(VersionAdded = 23)]
		public int _kolbetidx;
		/// <summary>
		/// DonatÄ± SÄ±nÄ±fÄ±nÄ±n sembol
		/// </summary>
		[OptionalField(VersionAdded = 23)]
		public string _celiksnf;
		[OptionalField(VersionAdded = 23)]
		public string _kolcelsnf;
		/// <summary>
		/// Beton SÄ±nÄ±fÄ±nÄ±n sembol
		/// </summary>
		[OptionalField(VersionAdded = 23)]
		public string _kolbetsnf;
		[OptionalField(VersionAdded = 23)]
		public double PasPayKolUst;
		[OptionalField(VersionAdded = 23)]
		public double PasPayKolAlt;
		#endregion
		[OptionalField(VersionAdded = 24)]
		public int SignFormat;
		#endregion
		#region Public Properties
		/// <summary>
		/// Tasarlayan Ä°nsan
		/// </summary>
		public string Cizen
		{
			get
			{
				return _cizen;
			}
			set
			{
				_cizen = value;
			}
		}
		/// <summary>
		/// Kontrol Eden Ä°nsan
		/// </summary>
		public string Kontrol
		{
			get
			{
				return _kontrol;
			}
			set
			{
				_kontrol = value;
			}
		}
		/// <summary>
		/// Onaylayan MÃ¼hendis
		/// </summary>
		public string Onay
		{
			get
			{
				return _onay;
			}
			set
			{
				_onay = value;
			}
		}
		/// <summary>
		/// Pasodaki PaftasÄ±n Ä°Ã§eriÄi
		/// </summary>
		public string PaftaNo
		{
			get { return _paftano; }
			set { _paftano = value; }
		}

		/// <summary>
		/// Pasodaki En Son Revizyonun Ä°Ã§eriÄi
		/// </summary>
		public string RevBy
		{
			get { return _revby; }
			set { _revby = value; }
		}
		/// <summary>
		/// Pasodaki En Son Revizyonun Ä°Ã§eriÄi
		/// </summary>
		public string RevSeb
		{
			get { return _revseb; }
			set { _revseb = value; }
		}

        /// <summary>
        /// Projenin standardi
        /// </summary>
        public string Standart
        {
            get { return _standard; }
            set { _standard = value; }
        }


		/// <summary>
		/// Kolon ve kiriÅlerde ortak Beton SÄ±nÄ±fÄ±
		/// </summary>
		public string BetonSnf
		{
			get
			{
				return _betonsnf;
			}
			set
			{
				string v = value as string;
				// Names that are not in CONCRT are silently ignored and the previous class is
				// kept.
				if (CONCRT.Contains(v))
					_betonsnf = value;
			}
		}

		/// <summary>
		/// Kolon ve kiriÅlerde ortak DonatÄ± SÄ±nÄ±fÄ±
		/// </summary>
		public string CelikSnf
		{
			get
			{
				return _celiksnf;
			}
			set
			{
				// Names that are not in STEEL are silently ignored and the previous class is kept.
				if (STEEL.Contains(value))
					_celiksnf = value;
			}
		}

		/// <summary>
		/// Kolonlarda spesifik Beton SÄ±nÄ±fÄ±
		/// </summary>
		public string KolBetSnf
		{
			get
			{
				return _kolbetsnf;
			}
			set
			{
				string v = value as string;
				// Only names from CONCRT are accepted. Other values leave _kolbetsnf unchanged.
				if (CONCRT.Contains(v))
					_kolbetsnf = value;
			}
		}

		/// <summary>
		/// Kolonlarda spesifik DonatÄ± SÄ±nÄ±fÄ±
		/// </summary>
		public string KolCelSnf
		{
			get
			{
				return _kolcelsnf;
			}
			set
			{
				// Only names from STEEL are accepted. Other values leave _kolcelsnf unchanged.
				if (STEEL.Contains(value))
					_kolcelsnf = value;
			}
		}

		/// <summary>
		/// Ortak Beton Indexi
		/// </summary>
		public Int32 BetonIdx
		{
			get
			{
				// The index is always looked up again from the stored name, not taken from
				// _betonidx. A name that is not in CONCRT gives -1.
				int idx = -1;
				try
				{
					idx = Array.IndexOf(CONCRT, _betonsnf);
				}
				catch
				{
					idx = -1;
				}
				return idx;
			}
			set
			{
				int idx = value;
				// Out-of-range indices are ignored, so the name and the index change together or
				// not at all.
				if (idx < 0 || idx >= CONCRT.Length)
					return;
				_betonidx = idx;
				_betonsnf = CONCRT[idx];
			}
		}

		/// <summary>
		/// Ortak DonatÄ± Indexi
		/// </summary>
		public Int32 CelikIdx
		{
			get
			{
				// The index is looked up from _celiksnf. A name that is not in STEEL gives -1.
				int idx = -1;
				try
				{
					idx = Array.IndexOf(STEEL, _celiksnf);
				}
				catch
				{
					idx = -1;
				}
				return idx;
			}
			set
			{
				int idx = value;
				// Out-of-range values leave both _celikidx and _celiksnf unchanged.
				if (idx < 0 || idx >= STEEL.Length)
					return;
				_celikidx = idx;
				_celiksnf = STEEL[idx];
			}
		}
		/// <summary>
		/// Spesifik Beton Indexi
		/// </summary>
		public Int32 KolBetIdx
		{
			get
			{
				// The index is looked up from _kolbetsnf. A name that is not in CONCRT gives -1.
				int idx = -1;
				try
				{
					idx = Array.IndexOf(CONCRT, _kolbetsnf);
				}
				catch
				{
					idx = -1;
				}
				return idx;
			}
			set
			{
				int idx = value;
				// Out-of-range values leave both _kolbetidx and _kolbetsnf unchanged.
				if (idx < 0 || idx >= CONCRT.Length)
					return;
				_kolbetidx = idx;
				_kolbetsnf = CONCRT[idx];
			}
		}

		/// <summary>
		/// Spesifik DonatÄ± Indexi
		/// </summary>
		public Int32 KolCelIdx
		{
			get
			{
				// The index is looked up from _kolcelsnf. A name that is not in STEEL gives -1.
				int idx = -1;
				try
				{
					idx = Array.IndexOf(STEEL, _kolcelsnf);
				}
				catch
				{
					idx = -1;
				}
				return idx;
			}
			set
			{
				int idx = value;
				// Out-of-range values leave both _kolcelidx and _kolcelsnf unchanged.
				if (idx < 0 || idx >= STEEL.Length)
					return;
				_kolcelidx = idx;
				_kolcelsnf = STEEL[idx];
			}
		}
		/// <summary>
		/// Beton PaspayÄ±
		/// </summary>
		public Double PasPay
		{
			get
			{
				return _paspay;
			}
			set
			{
				_paspay = value;
			}
		}

		public Double TamBoyCm
		{
			get
			{
				return _tamboy;
			}
			set
			{
				_tamboy = value;
			}
		}
		/// <summary>
		/// Birinci DonatÄ± Ä°le Ä°kinci DonatÄ± ArasÄ±ndaki Boy FarkÄ±
		/// </summary>
		public Double MinGonBoy
		{
			get
			{
				return _mingonye;
			}
			set
			{
				_mingonye = value;
			}
		}

		/// <summary>
		/// H GÃ¶vde DonatÄ± Ader YÃ¼zdeleri
		/// </summary>
		public int AderA
		{
			get
			{
				return _AderA;
			}
			set
			{
				_AderA = value;
			}
		}
		/// <summary>
		/// Ãst DonatÄ± Ader YÃ¼zdeleri
		/// </summary>
		public Int32 AderU
		{
			get
			{
				return _AderU;
			}
			set
			{
				_AderU = value;
			}
		}

		/// <summary>
		/// Alt DonatÄ± Ader YÃ¼zdeleri
		/// </summary>
		public Int32 AderG
		{
			get
			{
				return _AderG;
			}
			set
			{
				_AderG = value;
			}
		}

		/// <summary>
		/// KÃ¼Ã§Ã¼k deÄerliler iÃ§in default Ader deÄeri
		/// </summary>
		public Boolean useSmallVal4Ader
		{
			get
			{
				return _useSmallVal4Ader;
			}
			set
			{
				_useSmallVal4Ader = value;
			}
		}

		public Double RoundVal
		{
			get
			{
				return _roundval;
			}
			set
			{
				_roundval = value;
			}
		}

		public Double RoundProx2Full
		{
			get
			{
				return _roundprox2full;
			}
			set
			{
				_roundprox2full = value;
			}
		}
		/// <summary>
		/// Metraj Dili seÃ§imi
		/// </summary>
		public MetLang MetrajDili
		{
			get
			{
				return _metlang;
			}
			set
			{
				_metlang = value;
			}
		}
		/// <summary>
		/// Ortaya Ãzel Tablo Stili
		/// </summary>
		public TableType MetTablo
		{
			get
			{
				return _mettablo;
			}
			set
			{
				_mettablo = value;
			}
		}
		/// <summary>
		/// Boyuna donatÄ±larÄ±n etrafa olan net payÄ± (Stirrup ve ReinfToStirrupChr)
		/// </summary>
		public Double EtrBos
		{
			get
			{
				return _etrbos;
			}
			set
			{
				_etrbos = value;
			}
		}
		/// <summary>
		/// Boyuna donatÄ±lar ara mesafesi (Stirrup ve ReinfToReinfChr)
		/// </summary>
		public Double EtrAra1
		{
			get
			{
				return _etrara1;
			}
			set
			{
				_etrara1 = value;
			}
		}

		/// <summary>
		/// Boyuna donatÄ±larÄ±n ikinci sÄ±rasÄ± iÃ§in minimum mesafe
		/// </summary>
		public Double EtrAra2
		{
			get
			{
				return _etrara2;
			}
			set
			{
				_etrara2 = value;
			}
		}
		public Double PozLblScl
		{
			get
			{
				return _pozlblscl;
			}
			set
			{
				_pozlblscl = value;
			}
		}
		/// <summary>
		/// Pozlarda YuvarlaklÄ±klar
		/// </summary>
		public Boolean RoundCorners
		{
			get
			{
				return _roundcorners;
			}
			set
			{
				_roundcorners = value;
			}
		}

		/// <summary>
		/// Round Corner Radius
		/// </summary>
		public Double RoundRad
		{
			get
			{
				return _roundrad;
			}
			set
			{
				_roundrad = value;
			}
		}

		public bool useGovDesc
		{
			get
			{
				return _useGovDesc;
			}
			set
			{
				_useGovDesc = value;
			}
		}

		public bool useMonDesc
		{
			get
			{
				return _useMonDesc;
			}
			set
			{
				_useMonDesc = value;
			}
		}

		public bool useAckDesc
		{
			get
			{
				return _useAckDesc;
			}
			set
			{
				_useAckDesc = value;
			}
		}

		public bool useAilDesc
		{
			get
			{
				return _useAilDesc;
			}
			set
			{
				_useAilDesc = value;
			}
		}

		public bool useUilDesc
		{
			get
			{
				return _useUilDesc;
			}
			set
			{
				_useUilDesc = value;
			}
		}




		public Double DIMLFAC
		{
			get
			{
				return _DIMLFAC;
			}
			set
			{
				_DIMLFAC = value;
			}
		}

		/// <summary>
		/// AutoCAD Birimleri: Prjede kullanÄ±lan linear unit tipi
		/// </summary>
		public DpUnit Units
		{
			get
			{
				return units;
			}
			set
			{
				// UF converts the drawing unit to metres. For example, 250 mm times 0.001 gives
				// 0.25.
				units = value;
				switch(units)
				{
					case DpUnit.Metre:
						this.UF = 1;
						break;
					case DpUnit.Milimetre:
						this.UF = 0.001;
						break;
					case DpUnit.Santimetre:
						this.UF = 0.01;
						break;
				};
			}
		}
		#region Acad Versiyonuna bakmadan kendisi bilir.
		public EDistanceUnits AsXUnits
		{
			get
			{
				// Centimetres is the starting value if units holds none of the three known values.
				EDistanceUnits units = EDistanceUnits.eCentimeters;
				switch(this.units)
				{
					case LANTAVO.Main.DpUnit.Metre:
						units = EDistanceUnits.eMeters;
						break;
					case LANTAVO.Main.DpUnit.Milimetre:
						units = EDistanceUnits.eMillimeters;
						break;
					case LANTAVO.Main.DpUnit.Santimetre:
						units = EDistanceUnits.eCentimeters;
						break;
				}
				return units;
			}
			set
			{
				// This setter goes through Units, so UF follows the unit. Any unit it does
				// not recognise falls back to centimetres.
				switch(value)
				{
					case EDistanceUnits.eCentimeters:
						this.Units = DpUnit.Santimetre;
						break;
					case EDistanceUnits.eMeters:
						this.Units = DpUnit.Metre;
						break;
					case EDistanceUnits.eMillimeters:
						this.Units = DpUnit.Milimetre;
						break;
					default:
						this.Units = DpUnit.Santimetre;
						break;
				}
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// Optional Field'larÄ±n default baÅlangÄ±Ã§ deÄerleri
		/// </summary>
		/// <param name="Sc"></param>
		[System.Runtime.Serialization.OnDeserializing]
		void SetOptionalFieldDefaults(System.Runtime.Serialization.StreamingContext Sc)
		{
			this.useGovDesc = true;
			this.useUilDesc = true;
			this.useAilDesc = true;
			this.useMonDesc = false;
			this.useAckDesc = false;
			this.useKirEtrL = false;
			this.BkmTxtHt = 4.0;
			this.PozLblScl = 1.0;
			this.ShowBkmTxt = true;
			this.ShowSingleBkm = true;
			this.RoundProx2Full = 25;
			this.RoundVal = 5;
			this.RevNo = 0;
			this.useCompactTable = false;
			this.MinGonBoy = 20;
			this.EtrAra1 = 10.0;
			this.EtrAra2 = 20.0;
			// pozlarda etriye aralÄ±ÄÄ±
			this.EtrDia1 = 10;
			this.EtrAra2Min = 100;
			this.DblEtrWd = 60;
			this.DblEtrType = 2;
			this.TrpEtrWd = 100;
			this.EtrBos = 5.0;
			this.use2h4Lc = true;
			this.EtrKanca = 10.0;
			this.RoundRad = 0;
			this.cirDia = 10;
			this.useCirH = false;
			this.useCirV = false;
			this.PozType = "00";
			this.LastPozNo = 0;
			this.RevNo = 0;
			// Same seconds-since-1970 stamp as in setDefaults, taken at today's midnight.
			TimeSpan t = DateTime.Today - new DateTime(1970, 1, 1);
			this.RevDate = System.Convert.ToInt64(t.TotalSeconds);
			this.BalonScale = 10.0;
			this.EtkType = EtiketTipi.Normal;
			this.DbUnitFactor = 1.0;
			this.DIMLFAC = 1;
			// useCompactTable was set to false a few lines up, so this always gives
			// TableType.Normal.
			this.MetTablo = (TableType)(this.useCompactTable ? TableType.Compact : TableType.Normal);
			this.UstIlAl = 4.0;
			this.AltIlAl = 4.0;
			this.AderU_1 = 38;
			this.AderA_1 = 38;
			this.AderG_1 = 38;
			this.AderKol = 50;
			this.useFirAlt = false;
			this.useFirKonsol = false;
			this.FirstDrawingVersion = "";
			this.LastDrawingVersion = "";
			this.AraOku = 0;
			this.useKirFirHx = false;
			this.useKirGonyeHx = false;
			// Both the shared classes and the column-specific classes start at C35 and S420. Each
			// index matches its array position (CONCRT[5] is "C35" and STEEL[1] is "S420"), so the
			// name and the index stay in step.
			this._betonsnf = "C35";
			this._betonidx = 5;
			this._celiksnf = "S420";
			this._celikidx = 1;
			this._kolbetsnf = "C35";
			this._kolbetidx = 5;
			this._kolcelsnf = "S420";
			this._kolcelidx = 1;
			this.SignFormat = 131;
			// Nothing from the stream has been read yet, so units still holds its zero value,
			// DpUnit.Santimetre, and the centimetre branch is the one taken here.
			switch(Units)
			{
				case DpUnit.Metre:
					SecGap = 0.025;
					KirNameTxtHt = 0.1;
					ColNameTxtHt = 0.1;
					PasPayCol = 0.025;
					PasPayExt = 0.075;
					PasPayKolAlt = 0.10;
					PasPayKolUst = 0.075;
					RndVals = RNDVALSMT;
					MGYuv = MGYUVRMT;
					KirGonyeHx = 0.1;
					KirFirkHx = 0.15;
					break;
				case DpUnit.Milimetre:
					SecGap = 25;
					KirNameTxtHt = 100;
					ColNameTxtHt = 100;
					PasPayCol = 25;
					PasPayExt = 75;
					PasPayKolAlt = 100;
					PasPayKolUst = 75;
					RndVals = RNDVALSMM;
					MGYuv = MGYUVRMM;
					KirGonyeHx = 100.0;
					KirFirkHx = 150.0;
					break;
				case DpUnit.Santimetre:
					SecGap = 2.5;
					KirNameTxtHt = 10;
					ColNameTxtHt = 10;
					PasPayCol = 2.5;
					PasPayExt = 7.5;
					PasPayKolAlt = 10;
					PasPayKolUst = 7.5;
					this.RndVals = RNDVALSCM;
					this.MGYuv = MGYUVRCM;
					this.KirGonyeHx = 10.0;
					this.KirFirkHx = 15.0;
					break;
			}
		}
		/// <summary>
		/// This typed Clone is what the explicit ICloneable.Clone below returns.
		/// </summary>
		public CProject Clone()
		{
			// This is a shallow copy. Strings are immutable, so the fields cannot be changed
			// through a clone.
			return (CProject)this.MemberwiseClone();
		}
		object ICloneable.Clone()
		{
			return Clone();
		}
	}
	/// <summary>
	/// Şıkışık Donatı Bölgesi Konumu
	/// </summary>
	public enum ColBarPos : int
	{
		Corner = 0,
		Top = 1,
		Bottom = 2,
		Left = 3,
		Right = 4,
		Vertical = 10,
		Horizontal = 11
	}
	/// <summary>
	/// Şıkışık Donatı Bölgesi Durumu
	/// </summary>
	public enum ColBarStat : int
	{
		NoStatus = 0,
		Hoover = 1,
		Selected = 2,
		Covered = 3
	}

	public enum ColEtrType : int
	{
		Ciroz = 0,
		Etriye = 1,
		Karo = 2
	}

	/// <summary>
	/// Odaklanan Birim
	/// </summary>
	public enum DpUnit : int
	{
		/// <summary>
		/// Stored values. Santimetre is 0, so a unit left at zero reads as centimetres.
		/// </summary>
		Santimetre = 0,
		Milimetre = 1,
		Metre = 2
	}
	public enum EtiketTipi
	{
		/// <summary>
		/// These numbers are the stored enum values. Changing their order changes how saved
		/// projects are read back.
		/// </summary>
		Normal,//0
		Gorunus,//1
		EtrGorunus,//2
		Balon,//3
		EtrKesit, //4
		EtrKesitQty//5
	}
	/// <summary>
	/// Kolon Tasarımı için Bölge Konumu
	/// </summary>
	public enum KolonOturma
	{
		Temel,
		Arakat,
		Boyut,
		Sonkat
	}
	/// <summary>
	/// Kolon Geometrik Yapısı
	/// </summary>
	public enum KolonTipi
	{
		/// <summary>
		/// Dikdörtgen sınıfı
		/// </summary>
		Rectangle,
		/// <summary>
		/// Dairesel Sınıfı
		/// </summary>
		Circle,
		/// <summary>
		/// Diğer Sınıflar
		/// </summary>
		Other
	}
	/// <summary>
	/// Metraj dili
	/// </summary>
	public enum MetLang
	{
		Turkish,
		English,
		Russian
	}

	public enum OturmaTipi
	{
		/// <summary>
		/// NoDef is -1, so Left starts at 0.
		/// </summary>
		NoDef = -1,
		Left,
		Right,
		Middle,
		Console,
		/// <summary>
		/// Support kinds read from the beam tables of a spreadsheet (Utils.xlGetKirises), kept
		/// after the values above so stored ones keep their meaning.
		/// </summary>
		Fret,
		Rijit,
		Yari_Rijit,
		Yari_Rijit_Dar
	}

	/// <summary>
	/// PostEtiket Tablo Stilleri
	/// </summary>
	public enum TableType : int
	{
		/// <summary>
		/// Stored numeric values. Keep them fixed for saved projects.
		/// </summary>
		Normal = 0,
		Compact = 1,
		TGType = 2,
		WithDesc = 3,
		GapInfo = 4,
		Russian = 5
	}
}
