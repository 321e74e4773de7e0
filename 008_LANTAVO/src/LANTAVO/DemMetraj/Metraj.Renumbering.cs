/*
 * Assigns position numbers to rebar items that are stored in dictionaries keyed by ObjectId, and
 * reads the inputs for this from the AutoCAD command line. PromptForPieceName asks for a string.
 * When the answer matches a fixed value, it numbers ItemsById through AssignPositionNumbers,
 * starting after Poz.getLast(). RenumberPieces numbers ItemsById system by system: the count
 * restarts at each new Sistem, and each system is recorded in labels. AssignPositionNumbers
 * numbers BOM items across the whole dictionary. Both methods reuse a number found by a Poz
 * lookup, or else take the next counter value, then write the result back through
 * Utils.donUpdatePozNo. Bars longer than the project's TamBoyCm are skipped, with a single warning
 * box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.InteropServices;
using LANTAVO.Main;
using App.Icons;
using System.Windows.Forms;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        /// <summary>
        /// Keeps prompting until the user enters a non-negative integer that is a key of
        /// ProjectGlobals.DDIAS, and returns that value.
        /// </summary>
        static int PromptForPieceId()
        {

            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            int data = 0;
            PromptIntegerOptions opt = new PromptIntegerOptions(TableTemplate.DecodeString(963054093, null, 0));

            opt.AllowNegative = false;
            while (true)
            {
                opt.Message = TableTemplate.DecodeString(963054093, null, 0);
                opt.DefaultValue = 10;
                PromptIntegerResult res = ed.GetInteger(opt);
                // Any non-OK status, such as a cancel, ends the loop and returns 0 in place of a
                // chosen key.
                if (res.Status != PromptStatus.OK) return 0;
                if (ProjectGlobals.DDIAS.ContainsKey(res.Value))
                {
                    data = res.Value;
                    break;
                }

                // A value that is not in DDIAS only prints a message, and the loop asks again.
                ed.WriteMessage(StringTables.DecodeString(1776711105, '¨', 3, null));
            }
            return data;
        }
        static int PromptForInteger()
        {
            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            PromptIntegerOptions opt = new PromptIntegerOptions(RebarNative.DecodeString(31, 2, 312218863, 19));
            opt.AllowNegative = false;
            PromptIntegerResult res = ed.GetInteger(opt);
            // Cancelling also returns 0, so callers cannot tell it apart from an entered 0.
            if (res.Status != PromptStatus.OK) return 0;

            return res.Value;
        }
        int PromptForDefaultInteger()
        {
            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            PromptIntegerOptions opt = new PromptIntegerOptions(TableTemplate.DecodeString(963054329, null, 2));
            opt.AllowNegative = false;
            dpTextStyle.ConfigureNumericalOptions<PromptNumericalOptions>(opt, false, 'ǵ', 411);
            opt.DefaultValue = 1;
            opt.UseDefaultValue = true;
            PromptIntegerResult res = ed.GetInteger(opt);
            // Returns -1 on a non-OK status, so that 0 stays a valid answer; pressing Enter gives
            // the default of 1.
            if (res.Status != PromptStatus.OK) return -1;

            return res.Value;
        }
        bool PromptForPieceName()
        {
            Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            PromptStringOptions strO = new PromptStringOptions(StringTables.DecodeString(1776710288, 'Ó', 6, null));
            strO.DefaultValue = EtikTip.DecodeString(3L, 3, 1548111409, typeof(MarkerNames));
            strO.UseDefaultValue = true;
            PromptResult res = ed.GetString(strO);
            if (res.Status != PromptStatus.OK) return false;
            // The answer is normalized and compared with a fixed value; any other answer returns
            // false and nothing is numbered.
            if (ModifyEx.NormalizeString<string>(res.StringResult, 245, '¬') != EtikTip.DecodeString(12L, 3, 1548111409, typeof(DemirTipi)))
            {
                return false;
            }
            int s;
            // New numbers continue after the last one from Poz.getLast; AssignPositionNumbers
            // advances s through ref.
            s = Poz.getLast();
            AssignPositionNumbers(ItemsById, ref s);
            return true;
        }
        internal bool RenumberPieces()
        {
            ObjectId id;
            CDemir dt;
            int pozNo = 0;
            string sit;
            int lastPoz = 0;
            bool isNotPoz = false;
            // Sorting by Sistem first keeps each system in one contiguous run, which the loop
            // relies on because it resets the counter only when Sistem changes.
            var order = from v in ItemsById
                        orderby v.Value.Sistem, v.Value.Dia, v.Value.AvLen
                        select v;
            List<KeyValuePair<ObjectId, CDemir>> lst = new List<KeyValuePair<ObjectId, CDemir>>(order);
            isNotPoz = false;
            // The first item whose Sistem differs from this starting value opens the first group
            // and adds it to labels.
            sit = RebarNative.DecodeString(16, 1, 312221384, 9);
            labels.Clear();
            foreach (KeyValuePair<ObjectId, CDemir> v in lst)
            {
                id = v.Key;
                dt = v.Value;
                if (sit != dt.Sistem)
                {
                    // For example, items in systems A, A, B with no reusable numbers get 1 and 2
                    // in A, then 1 again in B.
                    lastPoz = 0;
                    sit = dt.Sistem;
                    labels.Add(sit);
                }

                // Bars longer than TamBoyCm are skipped and left unnumbered; one warning is shown
                // after all bars are handled.
                if (dt.AvLen > ProjectGlobals.CurrentProject.TamBoyCm)
                {
                    isNotPoz = true;
                    continue;
                }
                // A positive result is reused as this bar's number, and the system counter does
                // not advance.
                pozNo = Poz.FindPozNoBySystem(ItemsById, dt, sit, true);
                if (pozNo > 0)
                {
                    dt.PozNo = pozNo;
                    ItemsById[id].PozNo = pozNo;
                }
                else
                {
                    ++lastPoz;
                    dt.PozNo = lastPoz;
                    ItemsById[id].PozNo = lastPoz;
                }
                // Pushes the number just set to the drawing object with this id.
                Utils.donUpdatePozNo(id, dt);

            }
            if (isNotPoz) MessageBox.Show(EtikTip.DecodeString(11L, 0, 1548108105, typeof(dpDimStyle)),
            StringTables.DecodeString(1776710662, 'ï', 4, null), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        internal static bool AssignPositionNumbers(Dictionary<ObjectId, CDemir> items, ref int lastPoz)
        {
            ObjectId id;
            CDemir dt;

            bool isNotPoz = false;
            List<KeyValuePair<ObjectId, CDemir>> order;
            // The Russian table also sorts by diameter, so within a revision numbers rise by
            // diameter first, then length.
            if (RebarNative.GetTableType<CProject>(ProjectGlobals.CurrentProject, 'τ', 'Ο') == TableType.Russian)
            {
                // Only items with IncludeBOM are numbered; all others keep their PozNo unchanged.
                order = (from v in items
                         where v.Value.IncludeBOM
                         orderby v.Value.RevNo, v.Value.Dia, v.Value.AvLen
                         select v).ToList();
            }
            else
            {
                order = (from v in items
                         where v.Value.IncludeBOM
                         orderby v.Value.RevNo, v.Value.AvLen
                         select v).ToList();
            }
            // The count runs on a copy and is written back after the loop. For example, lastPoz 5
            // with three bars that need new numbers gives 6, 7 and 8, and the caller's lastPoz
            // becomes 8.
            int lastPozTmp = lastPoz;
            isNotPoz = false;
            foreach (KeyValuePair<ObjectId, CDemir> v in order)
            {
                id = v.Key;
                dt = v.Value;
                // Bars longer than TamBoyCm get no number and keep whatever PozNo they had; the user
                // is warned once after the loop.
                if (dt.AvLen > ProjectGlobals.CurrentProject.TamBoyCm)
                {
                    isNotPoz = true;
                    continue;
                }
                // Unlike RenumberPieces, the lookup searches the whole dictionary and has no
                // system filter, so a reused number can come from any item.
                int pozNo = Poz.FindPozNo(items, dt, true);
                if (pozNo > 0)
                {
                    dt.PozNo = pozNo;
                    items[id].PozNo = pozNo;
                }
                else
                {
                    ++lastPozTmp;
                    dt.PozNo = lastPozTmp;
                    items[id].PozNo = lastPozTmp;
                }
                Utils.donUpdatePozNo(id, dt as CDemir);

            }
            lastPoz = lastPozTmp;

            if (isNotPoz)
            {
                MessageBox.Show(EtikTip.DecodeString(15L, 7, 1548108110, typeof(fLisans)), StringTables.DecodeString(1776710661, 'F', 7, null), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Returns true in every case; skipped long bars only raise the warning above.
            return true;
        }
    }
}
