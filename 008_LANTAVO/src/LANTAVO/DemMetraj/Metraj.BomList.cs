/*
 * Builds bill-of-materials data from picked rebar position objects. BuildBomList, GroupByPozNo and
 * AggregateItems each call Poz.PickPozCollection on ItemsById, set every item's _bomqty to TotQty
 * times Placement.StartNumber times GrpAdet, and merge BOM-included items into the first item seen
 * for each position, whose _bomqty and TotLen then grow in place. BuildBomList stores the merged
 * items in Placement.Items, while the other two fill BlockMap in ascending position order.
 * CollectBomIds reports position-number clashes, PromptBasePoint stores the picked insertion
 * point, and RunMetraj hands one table style id to three table builders.
 */
using App.Icons;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        /// <summary>
        /// Returns ids of BOM-included items that share a position number with an earlier item but
        /// fail Poz.IsSamePoz, so both sides of each clash are listed; returns false only when
        /// picking is cancelled or fails.
        /// </summary>
        internal static bool CollectBomIds(List<ObjectId> obim)
        {
            // allgrups is filled by the pick; pozdictionar keeps the first BOM item seen for each
            // position number as the reference for later comparisons.
            Dictionary<ObjectId, CDemir> allgrups = new Dictionary<ObjectId, CDemir>();
            Dictionary<int, CDemir> pozdictionar = new Dictionary<int, CDemir>();
            // The caller's list is emptied first, so it holds only this run's ids, and is left
            // empty when picking fails.
            obim.Clear();
            if (!Poz.PickPozObjects(allgrups, -1))
            {
                return false;
            }
            for (int i = 0; i < allgrups.Count; i++)
            {
                CDemir grup = Enumerable.ElementAt(allgrups, i).Value;
                if (!grup.IncludeBOM)
                {
                    continue;
                }
                if (pozdictionar.ContainsKey(grup.PozNo))
                {
                    CDemir first = pozdictionar[grup.PozNo];
                    // Each later item is compared only with the first holder of its number.
                    // Example: A, B and C all have position 3, and B and C differ from A; obim
                    // gets B, A, C, with A added once because of the Contains check.
                    if (!Poz.IsSamePoz(first, grup))
                    {
                        obim.Add(grup.Id);
                        if (!obim.Contains(first.Id))
                        {
                            obim.Add(first.Id);
                        }
                    }
                }
                else
                {
                    pozdictionar.Add(grup.PozNo, grup);
                }
            }
            return true;
        }

        private bool BuildBomList()
        {
            // If picking or renumbering fails, Placement.Items keeps its previous contents,
            // because it is only cleared after both succeed.
            if (!Poz.PickPozCollection(this.ItemsById, false))
            {
                return false;
            }
            if (!RenumberPieces())
            {
                return false;
            }
            this.Placement.Items.Clear();
            List<CDemir> bomList = new List<CDemir>();
            for (int i = 0; i < this.ItemsById.Count; i++)
            {
                ItemMatcher matcher = new ItemMatcher();
                matcher.Reference = Enumerable.ElementAt(this.ItemsById, i).Value;
                // The quantity is computed before the IncludeBOM check, so excluded items also get
                // _bomqty overwritten. Example: TotQty 4, Placement.StartNumber 2, GrpAdet 3 gives 24.
                matcher.Reference._bomqty = matcher.Reference.TotQty * this.Placement.StartNumber * matcher.Reference.GrpAdet;
                if (!matcher.Reference.IncludeBOM)
                {
                    continue;
                }
                // Unlike the other builders, matching uses matcher.IsSamePosition rather than the
                // PozNo key, and Find returns the first match in bomList.
                if (Enumerable.Count(bomList, new Func<CDemir, bool>(matcher.IsSamePosition)) > 0)
                {
                    CDemir existing = bomList.Find(new Predicate<CDemir>(matcher.IsSamePosition));
                    // The merged entry is the first item's own object, so its _bomqty becomes the
                    // running total. Example: 24 then 6 gives 30, and TotLen becomes 30 times that
                    // item's AvLen.
                    existing._bomqty += matcher.Reference._bomqty;
                    existing.TotLen = existing._bomqty * existing.AvLen;
                }
                else
                {
                    matcher.Reference.TotLen = matcher.Reference._bomqty * matcher.Reference.AvLen;
                    bomList.Add(matcher.Reference);
                }
            }
            Metraj metraj = this;
            // Items are ordered by the system text, then by position number within each system.
            metraj.Placement.Items = Enumerable.ToList<CDemir>(Enumerable.ThenBy<CDemir, int>(Enumerable.OrderBy<CDemir, string>(bomList, new Func<CDemir, string>(ColumnHeaders.Instance.GetItemSistem)), new Func<CDemir, int>(ColumnHeaders.Instance.GetItemPozNo)));
            return true;
        }

        private void ResetPozNumbers()
        {
            foreach (KeyValuePair<ObjectId, CDemir> item in this.ItemsById)
            {
                item.Value.PozNo = 0;
            }
        }

        private bool GroupByPozNo()
        {
            if (!Poz.PickPozCollection(this.ItemsById, false))
            {
                return false;
            }
            // Every PozNo is cleared to 0 before AssignPositionNumbers renumbers them from a
            // counter starting at 0, so numbers from earlier runs do not carry over.
            this.ResetPozNumbers();
            int pozNo = 0;
            AssignPositionNumbers(this.ItemsById, ref pozNo);
            this.BlockMap.Clear();
            Dictionary<int, CDemir> dictionary = new Dictionary<int, CDemir>();
            for (int i = 0; i < this.ItemsById.Count; i++)
            {
                KeyValuePair<ObjectId, CDemir> item = Enumerable.ElementAt(this.ItemsById, i);
                CDemir cdem = item.Value;
                cdem._bomqty = this.Placement.StartNumber * cdem.GrpAdet * cdem.TotQty;
                if (cdem.IncludeBOM)
                {
                    // Items with the same PozNo are merged into the first one, and its TotLen is
                    // recomputed from the summed quantity after each addition.
                    if (dictionary.ContainsKey(cdem.PozNo))
                    {
                        dictionary[cdem.PozNo]._bomqty += cdem._bomqty;
                        dictionary[cdem.PozNo].TotLen = dictionary[cdem.PozNo]._bomqty * dictionary[cdem.PozNo].AvLen;
                    }
                    else
                    {
                        cdem.TotLen = cdem._bomqty * cdem.AvLen;
                        dictionary.Add(cdem.PozNo, cdem);
                    }
                }
            }
            // The largest key is found so that the next loop can copy entries in ascending order.
            // Example: keys 5, 1 and 3 go into BlockMap as 1, 3, 5. Keys of 0 or below are never
            // copied.
            int num2 = 0;
            for (int i = 0; i < dictionary.Count; i++)
            {
                KeyValuePair<int, CDemir> k = Enumerable.ElementAt(dictionary, i);
                if (k.Key > num2)
                {
                    num2 = k.Key;
                }
            }
            for (int i = 1; i <= num2; i++)
            {
                if (dictionary.ContainsKey(i))
                {
                    this.BlockMap.Add(i, dictionary[i]);
                }
            }
            return true;
        }

        private bool AggregateItems()
        {
            if (!Poz.PickPozCollection(this.ItemsById, false))
            {
                return false;
            }
            // Existing position numbers are kept. A piece name is asked for only when
            // Poz.HasPozEntries is true, and cancelling returns false before BlockMap is cleared.
            if (Poz.HasPozEntries(this.ItemsById) && !PromptForPieceName())
            {
                return false;
            }
            this.BlockMap.Clear();
            Dictionary<int, CDemir> DripDrip = new Dictionary<int, CDemir>();
            for (int i = 0; i < this.ItemsById.Count; i++)
            {
                KeyValuePair<ObjectId, CDemir> item = Enumerable.ElementAt(this.ItemsById, i);
                CDemir shortdumb = item.Value;
                // Same quantity formula as in the other builders. It is applied to excluded items
                // too, so their _bomqty is overwritten even though they are not merged.
                shortdumb._bomqty = this.Placement.StartNumber * shortdumb.GrpAdet * shortdumb.TotQty;
                if (shortdumb.IncludeBOM)
                {
                    if (DripDrip.ContainsKey(shortdumb.PozNo))
                    {
                        DripDrip[shortdumb.PozNo]._bomqty += shortdumb._bomqty;
                        DripDrip[shortdumb.PozNo].TotLen = DripDrip[shortdumb.PozNo]._bomqty * DripDrip[shortdumb.PozNo].AvLen;
                    }
                    else
                    {
                        shortdumb.TotLen = shortdumb._bomqty * shortdumb.AvLen;
                        DripDrip.Add(shortdumb.PozNo, shortdumb);
                    }
                }
            }
            int BigNum = 0;
            for (int i = 0; i < DripDrip.Count; i++)
            {
                KeyValuePair<int, CDemir> amathorde = Enumerable.ElementAt(DripDrip, i);
                if (amathorde.Key > BigNum)
                {
                    BigNum = amathorde.Key;
                }
            }
            // Copies entries by ascending position number, as GroupByPozNo does, so BlockMap
            // enumerates in position order.
            for (int i = 1; i <= BigNum; i++)
            {
                if (DripDrip.ContainsKey(i))
                {
                    this.BlockMap.Add(i, DripDrip[i]);
                }
            }
            return true;
        }

        private bool PromptBasePoint()
        {
            PromptPointOptions promptPointOptions = new PromptPointOptions(StringTables.DecodeString(1776713052, '÷', 5, null));
            fProject.SetCornerOptionFlags(promptPointOptions, true, 21, 94);
            PromptPointResult promptPointResult = Numerator.GetCurrentEditor(986, 'Ξ').GetPoint(promptPointOptions);
            // Any status other than OK, such as a cancel, leaves the earlier InsertionPoint
            // unchanged and returns false.
            if (promptPointResult.Status == PromptStatus.OK)
            {
                Metraj metraj = this;
                metraj.Placement.InsertionPoint = promptPointResult.Value;
                return true;
            }
            return false;
        }

        private bool RunMetraj()
        {
            // The style id is looked up once in the working database and shared by all three table
            // builders.
            ObjectId item = DimensionTranslator.FindStyleId(fChangeProp.GetWorkingDatabase('*', 120), RebarNative.DecodeString(2, 1, 312219495, 25), 640, 'ˑ');
            // The three tables are built in this order, all with the same style.
            InsertTable(item);
            CreateDetailTable(item);
            CreateTable(item);
            // Returns true unconditionally, whatever the three table calls do.
            return true;
        }
    }
}
