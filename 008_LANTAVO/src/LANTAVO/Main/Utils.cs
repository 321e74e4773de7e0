/*
 * Reads and writes rebar (Donati) and balloon (Balon) entities in AutoCAD drawings, along with
 * native entry points imported from DpHelper.dll and accore.dll. Entities link to each other by
 * storing the raw ObjectId pointer (OldIdPtr as a long), and IdFromPointer turns such a value back
 * into an id. SetChildIds and ApplyChildGap write those links, and _updChildQty and
 * _updateChildPozNo follow them to spread quantities and position numbers. Project-wide values
 * such as CurrentProject, LAYS, UnitScale and DDIAS come from ProjectGlobals. Other helpers
 * convert between DateTime and whole seconds counted from 1970-01-01.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;
using System.Resources;
using System.Windows;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Braviro.Rebar;
using App.Icons;
using wbf = Autodesk.AutoCAD.Windows;
using wDb = Autodesk.AutoCAD.DatabaseServices;
using wRtm = Autodesk.AutoCAD.Runtime;
using wAcAp = Autodesk.AutoCAD.ApplicationServices;
using acgi = Autodesk.AutoCAD.GraphicsInterface;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

using LANTAVO.Main;
    public partial class Utils
    {
        /// <summary>
        /// Native exports of DpHelper.dll use the cdecl convention, and the ones that return
        /// strings marshal a BSTR into a managed string.
        /// </summary>
        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint GetNetProv();

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint GetArxProv(uint nProgram, uint nPar);

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint GetDayProv(uint nDay, uint nProgram);

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.BStr)]
        internal static extern String GetName();

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern bool _hChk();

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern bool SetValue(int idx, byte par0);

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern bool SetValue16(int idx, UInt16 par0);

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.BStr)]
        internal static extern String GetId();

        /// <summary>
        /// Static fields shared by every caller of this partial class; each starts at zero.
        /// </summary>
        static uint arxProviderCode, netProviderCode, dayProviderCode, cachedProviderFlags;

        /// <summary>
        /// Imports acedCmd from accore.dll, which takes a pointer to a native result-buffer list.
        /// </summary>
        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int acedCmd(IntPtr Vlist);

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long GetDate(uint nDay, uint nMonth);

        [DllImport("DpHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool SetDate(ulong Saniye);

        /// <summary>
        /// The bar or balloon whose id pointer is childPtr takes the summed quantity of the bars and
        /// balloons that link to it; false when it is neither or the drawing cannot be written.
        /// </summary>
        static bool _updChildQty(long childPtr)
        {
            // The same pointer value is what LinksTo compares against the links stored on every
            // other entity.
            ObjectId id = IdFromPointer(childPtr);
            uint qty = 0;
            // First pass: when the id is a bar or balloon, it sums the Qty of every other entity
            // that links to childPtr; if the id is neither, or the walk fails, it returns false
            // and nothing is written.
            if (!IsBarOrBalon(id) || !ForEachEntity<Entity>(id.Database, e =>
            {
                // Skipping the entity itself keeps a self-link from adding its own quantity; for
                // example, two linking bars with Qty 4 and 6 give 10.
                if (e.ObjectId != id && LinksTo(e, childPtr)) qty += e is Donati ? ((Donati)e).Qty : ((Balon)e).Qty;
            }))
                return false;
            // Second pass: the total is fully summed before any write, so the new value never
            // feeds back into the sum.
            return ForEachEntity<Entity>(id.Database, e =>
            {
                if (e.ObjectId != id) return;
                // A balloon also recomputes its length so that it matches the new quantity.
                if (e is Donati) ((Donati)e).Qty = qty;
                else if (e is Balon) { ((Balon)e).Qty = qty; ((Balon)e).recalculateLen(); }
            });
        }

        /// <summary>
        /// The bars and balloons that the bar or balloon with id pointer childPtr links to (child
        /// slots and gap link) take its position number.
        /// </summary>
        static bool _updateChildPozNo(long childPtr)
        {
            ObjectId id = IdFromPointer(childPtr);
            // Returns false before opening a transaction when the id is not a bar or balloon.
            if (!IsBarOrBalon(id)) return false;
            using (Transaction tr = id.Database.TransactionManager.StartTransaction())
            {
                Entity src = (Entity)tr.GetObject(id, OpenMode.ForRead);
                uint pozNo = src is Donati ? ((Donati)src).PozNo : ((Balon)src).PozNo;
                // LinksOf yields every stored link of the source, and each one is tried in turn.
                foreach (long link in LinksOf(src))
                {
                    ObjectId child = IdFromPointer(link);
                    // A zero link is an empty slot; self-links and links to entities that are
                    // neither bars nor balloons are skipped.
                    if (link == 0 || child == id || !IsBarOrBalon(child)) continue;
                    Entity e = (Entity)tr.GetObject(child, OpenMode.ForWrite);
                    if (e is Donati) ((Donati)e).PozNo = pozNo;
                    else ((Balon)e).PozNo = pozNo;
                }
                // A single commit after the loop writes every change at once; disposing without it
                // would discard them all.
                tr.Commit();
            }
            // Returns true even when the source has no usable links.
            return true;
        }

        /// <summary>Every bar of the working drawing takes gap as its spacing-arrow style (AraOku).</summary>
        internal static bool _dntChangeGapArrorw(int gap)
        {
            // The result is ForEachEntity's success flag, not a count of the bars that changed.
            return ForEachEntity<Donati>(HostApplicationServices.WorkingDatabase, d => d.AraOku = (uint)gap);
        }

        /// <summary>Shows or hides the leg-length texts (UseDbText) of every bar of the working drawing.</summary>
        internal static bool _dntShowGonyeText(bool show)
        {
            return ForEachEntity<Donati>(HostApplicationServices.WorkingDatabase, d => d.UseDbText = show);
        }

        /// <summary>Recomputes the lengths of every gap balloon (IsGapDim) of the working drawing.</summary>
        internal static bool _balRegenGap()
        {
            // Only gap balloons are recalculated; every other balloon is left untouched.
            return ForEachEntity<Balon>(HostApplicationServices.WorkingDatabase, b => { if (b.IsGapDim) b.recalculateLen(); });
        }


        /// <summary>
        /// Belgeye özel revizyon bilgilerini Arx üzerinde set ediyor
        /// </summary>
        public static void ArxSetRevision(CProject Prj)
        {
            // Bars and balloons receive the same revision number, date and note, so both label
            // types stay consistent.
            RebarNative.DntSetRevision((uint)Prj.RevNo, Prj.RevDate, Prj.RevNote);
            RebarNative.BalSetRevision((uint)Prj.RevNo, Prj.RevDate, Prj.RevNote);
            // The unit scale comes from ProjectGlobals, not from Prj, even though the other values
            // come from Prj.
            RebarNative.setCMF(ProjectGlobals.UnitScale);
            RebarNative.setSign(Prj.SignFormat);
            RebarNative.setSignBalon(Prj.SignFormat);
            // Balloon units are rebuilt from the global scale together with Prj's database unit
            // factor.
            RebarNative._balUpdateAllUnits(ProjectGlobals.UnitScale, Prj.DbUnitFactor);


        }


        /// <summary>
        /// Belgeye özel revizyon bilgilerini çizim sözlüğüne yazar
        /// </summary>
        /// <param name="Db">Çalışılan Database</param>
        public static void ArxSetRevision(Database Db)
        {
            // Values come from ProjectGlobals.CurrentProject, not from Db, so any database passed
            // in receives the current project's revision.
            ResultBuffer Rb = new ResultBuffer();
            // DXF group codes: 90 holds a 32-bit integer, 160 a 64-bit integer, and 1 a text
            // string.
            Rb.Add(new TypedValue(90, ProjectGlobals.CurrentProject.RevNo));
            Rb.Add(new TypedValue(160, ProjectGlobals.CurrentProject.RevDate));
            Rb.Add(new TypedValue(1, ProjectGlobals.CurrentProject.RevNote));

            // Stores the buffer as a dictionary list item in Db under the keys DNK.W_BE_R and
            // DXF.W_DNK.
            Braviro.Acad.XDataExtensions.setDicListItem(Db, DNK.W_BE_R, DXF.W_DNK, Rb);
            // Released only after the write, because setDicListItem reads the buffer.
            Rb.Dispose();
        }

        /// <summary>
        /// Kullanıcıdan tanımlı çaplardan biri girilene kadar tam sayı ister.
        /// </summary>
        /// <param name="strMsg">İstem mesajı</param>
        /// <returns>Girilen çap; istem iptal edilirse -1</returns>
        internal static int PromptForInteger(string strMsg)
        {
            int ID = 0;
            // The "as" cast yields null if the returned object is not an Editor.
            Editor ed = IconResources.GetEditor('ƙ', 502) as Editor;
            PromptIntegerOptions _PIO = new PromptIntegerOptions(strMsg);
            // The prompt itself rejects negative and empty input, so a value the user enters is
            // never -1.
            _PIO.AllowNegative = false;
            _PIO.AllowNone = false;
            while (true)
            {
                PromptIntegerResult _PIR = ed.GetInteger(_PIO);
                // Any status other than OK, such as a cancel, returns -1, which no entered value
                // can equal.
                if (_PIR.Status != PromptStatus.OK)
                {
                    return -1;
                }
                ID = _PIR.Value;
                // The loop repeats until the value is a DDIAS key; for example, with keys 8, 10
                // and 12, entering 11 prints the message and asks again.
                if (ProjectGlobals.DDIAS.ContainsKey(ID) == true)
                {
                    return ID;
                }
                ed.WriteMessage(StringTables.DecodeString(1776711105, '¨', 3, null));
            }
        }

        /// <summary>
        /// st selects one of eight sources for the text, 0 through 7; any other value returns a
        /// fixed decoded string.
        /// </summary>
        internal static string GetLayerName(Donati D, uint st)
        {
            switch (st)
            {
                case 0:
                    return fProject.ReadRebarField(D, 512, 560);
                case 1:
                    return fProject.ReadRebarField(D, 487, 470);
                case 2:
                    return EtikTip.ReadDonatiProperty(D, 'Δ', 980);
                case 3:
                    return DicHelpers.GetDonatiField(D, 'ã', 155);
                case 4:
                    return DicHelpers.GetDonatiField(D, 'ʍ', 756);
                case 5:
                    // Cases 5 to 7 read the B6T, B7T and B8T properties directly instead of going
                    // through a helper.
                    return D.B6T;
                case 6:
                    return D.B7T;
                case 7:
                    return D.B8T;
                default:
                    return RebarNative.DecodeString(16, 3, 312221386, 3);
            }
        }

        public static DateTime Int64ToDateTime(long Saniye)
        {

            // No time-zone conversion is done and the result has an unspecified Kind; for example,
            // 86400 gives 1970-01-02 00:00:00, and negative values give dates before 1970.
            DateTime TarihEnd = new DateTime(1970, 1, 1);
            TarihEnd = TarihEnd.AddSeconds((double)Saniye);
            return TarihEnd;
        }

        public static long DateTime2Int64(int Year, int Month, int Day)
        {
            // An invalid date throws; for example, (1970, 1, 2) gives 86400.
            TimeSpan ts = new DateTime(Year, Month, Day) - new DateTime(1970, 1, 1);
            long ticks = Convert.ToInt64(ts.TotalSeconds);
            return ticks;
        }
        /// <summary>
        /// 1970 den itibaren geçen toplam sure (saniye)
        /// </summary>
        public static long DateTime2Int64(DateTime Tarih)
        {
            // Tarih's Kind is ignored, and Convert.ToInt64 rounds fractional seconds to the
            // nearest whole number, ties to even, so 00:00:01.5 gives 2.
            TimeSpan ts = Tarih - new DateTime(1970, 1, 1);
            long ticks = Convert.ToInt64(ts.TotalSeconds);
            return ticks;
        }

        /// <summary>
        /// Donatı veya balon objesine child gap bağlantısını atar
        /// </summary>
        /// <returns>True : Değiştirildi. False : Değiştirilemedi</returns>
        internal static bool ApplyChildGap(ObjectId pozId, ObjectId Id)
        {
            bool result = true;
            long gap = 0;
            Database db = pozId.Database;
            // The link is stored as Id's raw pointer value, which is the form IdFromPointer
            // converts back.
            gap = Id.OldIdPtr.ToInt64();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // On a bar, SetDonatiFlags runs before the gap is written, inside the same
                    // transaction.
                    if (IsDonatiEntity(pozId) == true)
                    {
                        Donati D = tr.GetObject(pozId, OpenMode.ForWrite) as Donati;
                        BlockPlacementJig.SetDonatiFlags(D, false, 368, 351);
                        LayProp.SetChildGap(D, gap, 569, 'ɭ');
                    }
                    if (IsBalonEntity(pozId) == true)
                    {
                        Balon child = tr.GetObject(pozId, OpenMode.ForWrite) as Balon;
                        // A balloon stores the pointer directly in ChildGap.
                        child.ChildGap = gap;
                    }

                    // If pozId is neither a bar nor a balloon, nothing is written, yet the commit
                    // still runs and true is returned.
                    tr.Commit();
                }
                catch
                {
                    // Any exception discards every change in the transaction and reports false.
                    result = false;
                    tr.Abort();
                }
            }
            return result;
        }


        /// <summary>
        /// Seçilen indekse göre donatı veya balonun child bağlantısını atar
        /// </summary>
        /// <returns>Atama başarılıysa true</returns>
        internal static bool SetChildIds(ObjectId pozId, ObjectId Id, int indicator = 0)
        {
            bool result = true;
            long childPtr = 0;

            // A balloon accepts slots 0 to 2 and anything else accepts 0 to 4; a negative
            // indicator passes both checks, matches no case, writes nothing and returns true.
            if (IsBalonEntity(pozId) == true)
            {
                if (indicator > 2)
                {
                    return false;
                }
            }
            else if (indicator > 4)
            {
                return false;
            }

            Database db = pozId.Database;
            childPtr = Id.OldIdPtr.ToInt64();
            using (Transaction TransManager = db.TransactionManager.StartTransaction())
            {
                try
                {
                    if (IsDonatiEntity(pozId) == true)
                    {
                        Donati D = TransManager.GetObject(pozId, OpenMode.ForWrite) as Donati;
                        BlockPlacementJig.SetDonatiFlags(D, false, 872, 839);
                        // On a bar, slots 0 to 2 go through fLisans.SetChildValue and slots 3 and
                        // 4 through dpDimStyle.SetChildren, each with its own arguments.
                        switch (indicator)
                        {
                            case 0:
                                fLisans.SetChildValue(D, childPtr, 278, 360);
                                break;
                            case 1:
                                fLisans.SetChildValue(D, childPtr, 666, 741);
                                break;
                            case 2:
                                fLisans.SetChildValue(D, childPtr, 376, 504);
                                break;
                            case 3:
                                dpDimStyle.SetChildren(D, childPtr, 'ʰ', 767);
                                break;
                            case 4:
                                dpDimStyle.SetChildren(D, childPtr, 'Ɩ', 454);
                                break;
                        }
                    }
                    if (IsBalonEntity(pozId) == true)
                    {
                        Balon B = TransManager.GetObject(pozId, OpenMode.ForWrite) as Balon;
                        // A balloon has three slots; for example, indicator 1 stores the pointer
                        // in ChildId2.
                        switch (indicator)
                        {
                            case 0:
                                B.ChildId1 = childPtr;
                                break;
                            case 1:
                                B.ChildId2 = childPtr;
                                break;
                            case 2:
                                B.ChildId3 = childPtr;
                                break;
                        }
                    }
                    TransManager.Commit();
                }
                catch
                {
                    // On any exception the transaction is aborted, so no partial link remains and
                    // false is returned.
                    result = false;
                    TransManager.Abort();
                }
            }
            return result;
        }


        /// <summary>
        /// Donatıya proje katmanlarını ve ayarlarını uygular
        /// </summary>
        /// <param name="D">donatı</param>
        internal static void ApplyLayerSettings(ref Donati D, bool RefDonati = false)
        {
            // Every layer name is looked up in ProjectGlobals.LAYS by a LayName key, so all bars
            // follow the project's layer table.
            StringTables.SetDonatiTexts(D, ProjectGlobals.LAYS[LayName.DonatiBukum], 760, 697);
            fObjectProp.SetDonatiProperty(D, ProjectGlobals.UnitScale, 556, 608);
            fObjectProp.SetDonatiProperty(D, LayName.GetProjectValue(ProjectGlobals.CurrentProject, 619, 'ȗ'), 465, 412);
            fChangeProp.SetDonatiText(D, ProjectGlobals.LAYS[LayName.DonatiCizgi], 347, 'ŀ');
            fChangeProp.SetDonatiText(D, ProjectGlobals.LAYS[LayName.PozLbl], 81, 'M');
            StringTables.SetDonatiTexts(D, ProjectGlobals.LAYS[LayName.DonatiPozTxt], 859, 793);
            Messages.SetRebarProperties(D, ProjectGlobals.LAYS[LayName.DonatiPozNo], 271, 297);
            D.GreyOutLay = ProjectGlobals.LAYS[LayName.GreyOut];
            // This is the same spacing-arrow value that _dntChangeGapArrorw sets on every bar at
            // once.
            D.AraOku = (uint)ProjectGlobals.CurrentProject.AraOku;
            D.DbTextHt = ProjectGlobals.CurrentProject.BkmTxtHt;
            // The database unit factor is copied from the project, just as ArxSetRevision passes
            // it to the balloons.
            D.dbUnitFactor = ProjectGlobals.CurrentProject.DbUnitFactor;
            D.IsPropEntry = false;
        }
    }
