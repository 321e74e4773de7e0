/*
 * Registers the AutoCAD commands of group TAL_LANTAVO that work on rebar balloons, pos numbering,
 * revision data, stirrup and bar properties, the style drawing, scale and the interface language.
 * Most public command methods first run Utils.doCmdChecks, print Messages.LockInvalidError and
 * stop when it fails, and otherwise call an internal method of the same name. That method returns
 * early unless IsProjectReady finds a current project, which can be loaded from the drawing into
 * ProjectGlobals.CurrentProject. The real work is then handed to DMet, Poz, ModifyEx or Utils,
 * often after a prompt, a pick or a Yes/No confirmation box. A few commands (LANTAVO_DENEME,
 * MET_SONPOZ, DP_TR, DP_EN) skip both the checks and the project test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using LANTAVO.Main;
using TA = Braviro.Acad;
using Braviro.Acad;
using Braviro.Rebar;

using DMet = LANTAVO.DemMetraj.Metraj;

using System.Windows.Forms;

namespace LANTAVO.MetCmds
{
    using AcadOperations = MetrajCommandHelpers.AcadOperations;
    using EditorHelpers = MetrajCommandHelpers.AcadOperations.EditorHelpers;
    using StringTableReader = MetrajCommandHelpers.AcadOperations.StringTableReader;

    public partial class cmdMetraj
    {
        /// <summary>
        /// Builds a new balloon from a picked source entity, lets the user drag it into place and
        /// links it as a child of the source at pointerIndex. It returns false at the first failed
        /// read, cancelled prompt or failed link. DP_BALCPY sets fromDonati when the source's class
        /// matches Donati, and that flag picks which reader fills the balloon.
        /// </summary>
        private bool copyBalon(ObjectId sourceId, int pointerIndex, bool fromDonati)
        {
            Editor ed = EditorHelpers.GetEditor('\u0301', '\u0310');
            Balon bal = new Balon();
            // Project defaults are applied first, and the data read from the source entity is then
            // written onto the same object.
            Utils.ApplyProjectSettings(ref bal, true);

            // entity veriler
            bool b;
            // A Donati source is read with Utils.ReadBalloonData, and any other source is read
            // with MetrajCommandHelpers.ReadBalon. A false from either reader ends the copy before
            // any prompt is shown.
            if (fromDonati)
                b = Utils.ReadBalloonData(sourceId, ref bal);
            else
                b = MetrajCommandHelpers.ReadBalon(sourceId, ref bal, false, 414, 445);
            if (b == false)
                return false;

            // ilk prompt
            EtiketTipi et = default(EtiketTipi);
            // Cancelling the label-type prompt returns before the jig runs, so nothing is added to
            // the drawing.
            if (!Utils.getLblType(Messages.LabelTypePrompt, out et))
                return false;

            // The chosen EtiketTipi is stored on the balloon as its unsigned numeric value.
            bal.LblType = (uint)et;
            MetrajCommandHelpers.SetInclBom(bal, false, '\u0012', ';');

            // The jig drags the prepared balloon. Only an OK status lets it be added to the
            // drawing, and any other status returns false.
            EntityJig balJig = new BalonJig(bal);
            if (StringTableReader.GetPromptStatus(MetrajCommandHelpers.DragJig(ed, balJig, 446, 'Ɖ'), 379, 316) != PromptStatus.OK)
                return false;

            // The id returned here is the one SetChildIds links under the source entity.
            ObjectId OutID = SymTbl.AddToCurrentSpaceAndClose(bal, Dbase.Database);
            // Records the new balloon as the source's child at the slot index the caller found
            // free. When that fails, IptalBu is printed and the copy reports failure.
            if (!Utils.SetChildIds(sourceId, OutID, pointerIndex))
            {
                ed.WriteMessage(MetrajTexts.IptalBu);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when a project is current: the working one, else the one kept in the drawing's
        /// dictionary, which then becomes the working one.
        /// </summary>
        private bool IsProjectReady()
        {
            // Because of the short-circuit, dicGetProject is reached only when CurrentProject is
            // null, so a project that is already loaded is never replaced by the drawing's stored
            // one.
            return ProjectGlobals.CurrentProject != null || Utils.dicGetProject(Dbase.Database);
        }

        /// <summary>
        /// This command runs without the command checks or the project test. It builds a kilometre
        /// XUnits, sets it through SetAsCmValue with 20 and prints two of its values through a
        /// cached format string.
        /// </summary>
        [CommandMethod("TAL_LANTAVO", "LANTAVO_DENEME", CommandFlags.Modal)]
        public void lantavo_deneme()
        {
            XUnits units = new XUnits(EDistanceUnits.eKilometers);
            EditorHelpers.SetAsCmValue(units, 20d, 'ƭ', 'Ƒ');
            EditorHelpers.GetEditor('\u0089', 'Ø').WriteMessage(StringTableReader.GetCachedString(0, 1265350399, null), new object[] { StringTableReader.GetCurrentUnitValue(units, 1003, 1020), units.AsCm });
        }

        #region Denye Seçim

        [CommandMethod("TAL_LANTAVO", "MET_HATGOS", CommandFlags.Modal)]
        public void cmd_MET_HATGOS()
        {
            // This gate opens most commands in this class: when doCmdChecks returns false,
            // LockInvalidError goes to the command line and the command ends before any project
            // data is touched.
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ƛ', 'Ǌ'), Messages.LockInvalidError, 244, 209);
                return;
            }
            MET_HATGOS();
        }

        /// <summary>What MET_HATGOS does past its licence gate.</summary>
        internal void MET_HATGOS()
        {
            if (!IsProjectReady()) return;
            List<ObjectId> hataliIds = new List<ObjectId>();
            // CollectBomIds fills the list. A false return ends the command with no message of its
            // own.
            if (!DMet.CollectBomIds(hataliIds)) return;
            // With nothing collected the command ends silently, so the selection and the message
            // below appear only when there are ids to show.
            if (hataliIds.Count == 0) return;

            Editor ed = EditorHelpers.GetEditor('\u0300', '\u0311');
            // The collected ids become the implied (pickfirst) selection, so the user sees them
            // selected and the next command can act on them.
            ed.SetImpliedSelection(hataliIds.ToArray());
            ed.WriteMessage(MetrajTexts.BununulEr);
        }

        [CommandMethod("TAL_LANTAVO", "MET_GRUPLA", CommandFlags.Modal)]
        public void cmd_MET_GRUPLA()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ǵ', 'Ƥ'), Messages.LockInvalidError, 560, 533);
                return;
            }
            MET_GRUPLA();
        }

        /// <summary>What MET_GRUPLA does past its licence gate.</summary>
        internal void MET_GRUPLA()
        {
            if (!IsProjectReady()) return;
            // Grouping runs only when the project has a metraj table type. With none (a stored
            // value no table builder knows), the user gets a warning and nothing runs.
            if (!Enum.IsDefined(typeof(TableType), StringTableReader.GetMetTable(ProjectGlobals.CurrentProject, 79, 104)))
            {
                Dbase.Editor.WriteMessage(MetrajTexts.GruplaUyari);
                return;
            }

            // Grouping works on a fresh DMet instance. No state from it is kept on this class.
            new DMet().InitializeData();
        }

        [CommandMethod("TAL_LANTAVO", "MET_HEPREN", CommandFlags.Modal)]
        public void cmd_MET_HEPREN()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('Â', '\u0093'), Messages.LockInvalidError, 777, 812);
                return;
            }
            MET_HEPREN();
        }

        /// <summary>What MET_HEPREN does past its licence gate.</summary>
        internal void MET_HEPREN()
        {
            if (!IsProjectReady()) return;

            // The revision number and note of the current project are formatted into text that is
            // added to the confirmation message.
            string ouh = StringTableReader.FormatString(Messages.RevisionInfoFormat, (object)ProjectGlobals.CurrentProject.RevNo, ProjectGlobals.CurrentProject.RevNote, 256, 'ţ');

            // Only a Yes answer goes on. No, or closing the box, returns before any renumbering.
            if (MessageBox.Show(EditorHelpers.ConcatStrings(Messages.RenumberDrawingWarning, StringTableReader.GetCachedString(6, 1265350360, null), ouh, 17, ','), StringTableReader.GetCachedString(2, 1265350360, null), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;

            // Renumbering is a static DMet call that acts on the drawing as a whole, not on a
            // selection.
            DMet.ResetPozNumbers2();
        }

        [CommandMethod("TAL_LANTAVO", "MET_REVREN", CommandFlags.Modal)]
        public void cmd_MET_REVREN()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('Ɯ', 'Ǎ'), Messages.LockInvalidError, 926, 955);
                return;
            }
            MET_REVREN();
        }

        /// <summary>What MET_REVREN does past its licence gate.</summary>
        internal void MET_REVREN()
        {
            if (!IsProjectReady()) return;

            // This builds the same revision text as MET_HEPREN, but the warning below is the
            // revision-renumber warning.
            string ouh = StringTableReader.FormatString(Messages.RevisionInfoFormat, (object)ProjectGlobals.CurrentProject.RevNo, ProjectGlobals.CurrentProject.RevNote, 173, 'Î');

            if (MessageBox.Show(EditorHelpers.ConcatStrings(Messages.RenumberRevisionWarning, StringTableReader.GetCachedString(7, 1265350361, null), ouh, 305, 'Č'), StringTableReader.GetCachedString(7, 1265350365, null), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;

            // Renumbering here goes by revision through DMet.ResetPozNumbersByRevision.
            DMet.ResetPozNumbersByRevision();
        }

        [CommandMethod("TAL_LANTAVO", "MET_POZSIL", CommandFlags.Modal)]
        public void cmd_MET_POZSIL()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('\u035A', '\u030B'), Messages.LockInvalidError, 671, 698);
                return;
            }

            // No internal method exists for this command. Poz.cmdPozSil(false) runs only when a
            // project is ready.
            if (IsProjectReady()) Poz.cmdPozSil(false);
        }

        [CommandMethod("TAL_LANTAVO", "MET_BALBAG", CommandFlags.Modal)]
        public void cmd_MET_BALBAG()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('Ĺ', 'Ũ'), Messages.LockInvalidError, 158, 187);
                return;
            }
            MET_BALBAG();
        }

        /// <summary>What MET_BALBAG does past its licence gate.</summary>
        internal void MET_BALBAG()
        {
            if (!IsProjectReady()) return;

            ObjectId orjDenye = ObjectId.Null;
            // The first pick is the balloon that will own the link. Cancelling it ends the
            // command.
            if (!MetrajCommandHelpers.SelectBalon(Messages.BalloonSelectPrompt, ref orjDenye, 356, 366)) return;

            // A free soft-pointer slot on the owner is found before the second pick. A negative
            // index means no slot is free, so the user is told before any further prompt.
            int off = StringTableReader.GetAvailableSoftPointerIndex(orjDenye, 41, 30);
            if (off < 0)
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ǂ', 'Ɠ'), MetrajTexts.NoFreeIndex, 269, 296);
                return;
            }

            ObjectId balonId = ObjectId.Null;
            // The second pick is the balloon to attach, and it is linked at the slot index found
            // above.
            if (!Utils.selBalon(Messages.ConnectBalloonPrompt, ref balonId)) return;

            // When the link fails, IptalBu is printed and the balloon is neither highlighted nor
            // reported as connected.
            if (!Utils.SetChildIds(orjDenye, balonId, off))
            {
                Dbase.Editor.WriteMessage(MetrajTexts.IptalBu);
                return;
            }

            // After a successful link the attached balloon is highlighted and the connected-pos
            // warning is printed.
            Utils.highlight(balonId, false);
            Dbase.Editor.WriteMessage(Messages.ConnectedPozWarning);
        }

        [CommandMethod("TAL_LANTAVO", "MET_BALKOY", CommandFlags.Modal)]
        public void cmd_MET_BALKOY()
        {
            EditorHelpers.GetEditor('Τ', 'ϵ');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('Ń', 'Ē'), Messages.LockInvalidError, 465, 500);
                return;
            }
            MET_BALKOY();
        }

        /// <summary>What MET_BALKOY does past its licence gate.</summary>
        internal void MET_BALKOY()
        {
            if (!IsProjectReady()) return;
            EditorHelpers.CheckDatabaseProject(null, 361, 337);

            // The start point and text are defaults. getBalonPoint can change both through ref,
            // and a false return cancels before any entity is created.
            Point3d pBalonYeri = StringTableReader.GetOriginPoint(839, 878);
            string balonyazisi = StringTableReader.GetCachedString(2, 1265350258, null);
            if (MetrajUI.getBalonPoint(ref pBalonYeri, ref balonyazisi) == false) return;

            // This balloon is built from scratch and is not copied from a picked entity. Layers,
            // size, scale, unit factors and revision fields come from ProjectGlobals and
            // CurrentProject.
            Balon balon0 = new Balon();
            StringTableReader.SetEntityLayer(balon0, StringTableReader.GetCachedString(0, 1265350350, null), 568, 'ɷ');
            AcadOperations.SetBalonSize(balon0, 0.5, 247, 147);
            AcadOperations.SetBalonSize(balon0, 0.5, 888, 797);
            MetrajCommandHelpers.SetBalonLayers(balon0, balonyazisi, 'ű', 272);
            balon0.Center = pBalonYeri;
            MetrajCommandHelpers.SetBalonLayers(balon0, ProjectGlobals.LAYS[LayName.PozLbl], '\u0352', 816);
            MetrajCommandHelpers.SetBalonLayers(balon0, ProjectGlobals.LAYS[LayName.PozLbl], 'ɪ', 521);
            MetrajCommandHelpers.SetBalonLayers(balon0, ProjectGlobals.LAYS[LayName.DonatiPozTxt], 'ɚ', 574);
            MetrajCommandHelpers.SetBalonLayers(balon0, ProjectGlobals.LAYS[LayName.DonatiPozNo], 'ǰ', 403);
            balon0.GreyOutLay = ProjectGlobals.LAYS[LayName.GreyOut];
            balon0.DemIsmiLay = ProjectGlobals.LAYS[LayName.DonatiBukum];
            // The new balloon starts with pos number 0.
            balon0.PozNo  = 0;
            balon0.Scale  = ProjectGlobals.CurrentProject.BalonScale;
            balon0.Cmf    = ProjectGlobals.UnitScale;
            balon0.Uf     = ProjectGlobals.CurrentProject.DbUnitFactor;
            // RevNo is cast to the unsigned type of the balloon's field.
            balon0.RevNo  = (uint)ProjectGlobals.CurrentProject.RevNo;
            balon0.RevDate = ProjectGlobals.CurrentProject.RevDate;
            balon0.RevNote = ProjectGlobals.CurrentProject.RevNote;
            // The new balloon is added to current space. Its id is not kept, and no parent link is
            // made, unlike in copyBalon.
            SymTbl.AddToCurrentSpaceAndClose(balon0, Dbase.Database);
        }

        [CommandMethod("TAL_LANTAVO", "MET_SONPOZ", CommandFlags.Modal)]
        public void cmd_MET_SONPOZ()
        {
            // This command skips the command checks and the project test. It prints the integer
            // returned by GetAcadVersion through a cached format string.
            Editor ed = EditorHelpers.GetEditor('Ċ', 'ś');
            int i = StringTableReader.GetAcadVersion(527, 539);
            ed.WriteMessage(StringTableReader.GetCachedString(3, 1265350345, null), new object[]{i});
        }

        [CommandMethod("TAL_LANTAVO", "MET_REVRST", CommandFlags.Modal)]
        public void cmd_MET_REVRST()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('π', 'Α'), Messages.LockInvalidError, 874, 847);
                return;
            }
            MET_REVRST();
        }

        /// <summary>What MET_REVRST does past its licence gate.</summary>
        internal void MET_REVRST()
        {
            if (!IsProjectReady()) return;

            // The reset runs only on Yes, and this confirmation goes through the
            // StringTableReader.ShowMessageBox wrapper instead of MessageBox.Show.
            if (StringTableReader.ShowMessageBox(Messages.ResetRevisionWarning, StringTableReader.GetCachedString(6, 1265350364, null), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, '\u0366', 768) != DialogResult.Yes)
                return;

            DMet.cmdRevReset();
        }

        [CommandMethod("TAL_LANTAVO", "MET_POZRST", CommandFlags.Modal)]
        public void cmd_MET_POZRST()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ƴ', 'ǥ'), Messages.LockInvalidError, 679, 642);
                return;
            }
            MET_POZRST();
        }

        /// <summary>What MET_POZRST does past its licence gate.</summary>
        internal void MET_POZRST()
        {
            if (!IsProjectReady()) return;

            // This revision text is appended to the delete-all-pos warning so the user sees which
            // revision is current before confirming.
            string msg1 = StringTableReader.FormatString(Messages.RevisionInfoFormat, (object)ProjectGlobals.CurrentProject.RevNo, ProjectGlobals.CurrentProject.RevNote, 305, 'Œ');

            if (MessageBox.Show(EditorHelpers.ConcatStrings(Messages.DeleteAllPozWarning, StringTableReader.GetCachedString(5, 1265350363, null), msg1, 576, 'ɽ'), StringTableReader.GetCachedString(3, 1265350361, null), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;

            // This is reached only after Yes. DMet.cmdPozReset then runs on the whole drawing.
            DMet.cmdPozReset();
        }

        [CommandMethod("TAL_LANTAVO", "MET_ARALIK", CommandFlags.Modal)]
        public void cmd_MET_ARALIK()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ʊ', '˛'), Messages.LockInvalidError, 238, 203);
                return;
            }

            if (!IsProjectReady()) return;

            // The style drawing is imported, with a null Database argument, before cmdAralık runs.
            // MET_ARLTOP does not do this import.
            Utils.importStyleDwg((Database)null);
            DMet.cmdAralık();
        }

        [CommandMethod("TAL_LANTAVO", "MET_ARLTOP", CommandFlags.Modal)]
        public void cmd_MET_ARLTOP()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ˋ', 'ʚ'), Messages.LockInvalidError, 140, 169);
                return;
            }

            if (!IsProjectReady()) return;

            DMet.cmdAralıkTopla();
        }

        [CommandMethod("TAL_LANTAVO", "DP_BALCPY", CommandFlags.Modal)]
        public void cmd_DP_BALCPY()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ϼ', 'έ'), Messages.LockInvalidError, 693, 656);
                return;
            }
            DP_BALCPY();
        }

        /// <summary>What DP_BALCPY does past its licence gate.</summary>
        internal void DP_BALCPY()
        {
            if (!IsProjectReady()) return;

            ObjectId orjDenye = ObjectId.Null;
            // Any entity may be picked here. Its class decides how the balloon data is read below.
            if (!Utils.PickEntity(ref orjDenye)) return;

            // ayniSinif is true when the picked object's class name matches the class name of the
            // Donati type.
            bool ayniSinif = MetrajCommandHelpers.IsSameString(
                StringTableReader.GetClassName(orjDenye.ObjectClass, 922, 1009),
                StringTableReader.GetClassName(StringTableReader.GetClassFromType(typeof(Donati), 404, 477), 573, 598),
                202, 166);

            // Both branches look up a free soft-pointer slot on the picked entity and differ only
            // in their trailing arguments. A negative result means no slot is free.
            int secmsg = ayniSinif
                ? StringTableReader.GetAvailableSoftPointerIndex(orjDenye, 501, 461)
                : StringTableReader.GetAvailableSoftPointerIndex(orjDenye, 280, 303);
            if (secmsg < 0)
            {
                Dbase.Editor.WriteMessage(MetrajTexts.NoFreeIndex);
                return;
            }

            // The class test is passed on as fromDonati, so a Donati source is read with
            // Utils.ReadBalloonData.
            if (!copyBalon(orjDenye, secmsg, ayniSinif)) return;

            Editor ed = Dbase.Editor;
            ed.WriteMessage(Messages.ConnectedPozWarning);
            // The slot index used for the link is printed after the connected-pos warning.
            ed.WriteMessage(StringTableReader.GetCachedString(5, 1265350351, null), new object[] { secmsg });
        }

        [CommandMethod("TAL_LANTAVO", "DP_METRAJ", CommandFlags.Modal)]
        public void cmd_DP_METRAJ()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('\u0086', '×'), Messages.LockInvalidError, 163, 134);
                return;
            }

            // The takeoff runs on a fresh DMet instance, and only when a project is ready.
            if (IsProjectReady()) new DMet().cmdMetraj();
        }
        #endregion
        #region DP CMDs worked dates <= 23.03.2017

        [CommandMethod("TAL_LANTAVO", "DP_STA2DNT", CommandFlags.Modal)]
        public void cmd_DP_STA2DNT()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('\u009B', 'É'), Messages.LockInvalidError, 107, 78);
                return;
            }

            // The dimension quantities are updated through ModifyEx, and only when a project is
            // ready.
            if (IsProjectReady()) ModifyEx.UpdateDimensionQuantity();
        }

        [CommandMethod("TAL_LANTAVO", "DP_CAPARADEG", CommandFlags.Modal)]
        public void cmd_CAPARADEG()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('\u001B', 'I'), Messages.LockInvalidError, 141, 168);
                return;
            }
            DP_CAPARADEG();
        }

        /// <summary>What DP_CAPARADEG does past its licence gate.</summary>
        internal void DP_CAPARADEG()
        {
            if (!IsProjectReady()) return;

            // A negative value from PromptForInteger ends the command, so 0 is still accepted as a
            // diameter to search for.
            int eskiCap = Utils.PromptForInteger(Messages.SearchBarDiameterPrompt);
            if (eskiCap < 0) return;

            int yeniCap = Utils.PromptForInteger(Messages.NewBarDiameterPrompt);
            if (yeniCap < 0) return;

            // When both diameters are equal there is nothing to change, so the command ends before
            // any pick.
            if (eskiCap == yeniCap) return;

            List<CDemir> demirler = new List<CDemir>();
            // The user picks pos entities filtered by the old diameter into demirler. A false
            // return ends the command without changes.
            if (Poz.PickPozByDia(eskiCap, demirler) == false) return;

            // Every bar collected in demirler gets the new diameter.
            Poz.UpdateDia(yeniCap, demirler);
        }

        [CommandMethod("TAL_LANTAVO", "DP_CAPDEG", CommandFlags.Modal)]
        public void cmd_CAPDEG()
        {
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(EditorHelpers.GetEditor('ϣ', 'α'), Messages.LockInvalidError, 407, 434);
                return;
            }
            DP_CAPDEG();
        }

        /// <summary>What DP_CAPDEG does past its licence gate.</summary>
        internal void DP_CAPDEG()
        {
            if (!IsProjectReady()) return;

            int yeniCap = Utils.PromptForInteger(Messages.NewBarDiameterPrompt);
            if (yeniCap < 0) return;

            List<CDemir> demirler = new List<CDemir>();
            // Here 0 is passed as the diameter, where DP_CAPARADEG passes the diameter the user
            // searched for.
            if (Poz.PickPozByDia(0, demirler) == false) return;

            Poz.UpdateDia(yeniCap, demirler);
        }

        [CommandMethod("TAL_LANTAVO", "DP_ETRKANCA", CommandFlags.Modal)]
        public void cmd_ETRKANCA()
        {
            Editor ed = EditorHelpers.GetEditor('Δ', 'υ');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 1009, 980);
                return;
            }
            DP_ETRKANCA();
        }

        /// <summary>What DP_ETRKANCA does past its licence gate.</summary>
        internal void DP_ETRKANCA()
        {
            // The editor is fetched before the project test because it is needed for the count
            // printed at the end.
            Editor ed = EditorHelpers.GetEditor('Δ', 'υ');
            if (!IsProjectReady()) return;

            // A negative diameter ends the command.
            int cap = Utils.PromptForInteger(Messages.HookLengthChangePrompt);
            if (cap < 0) return;

            double kanca = 0d;
            // The new hook length starts at 0 and is filled through ref. A false return from
            // GetDoubleFromUser ends the command before any pick.
            if (!Utils.GetDoubleFromUser(StringTableReader.FormatMessage(Messages.NewHookLengthPrompt, EditorHelpers.GetUntpfString(369, 285), '\u0352', 818), ref kanca, false, false))
                return;

            List<CDemir> etriyeler = new List<CDemir>();
            // Both the diameter and the new hook length go to the picker. A false return leaves
            // every stirrup unchanged.
            if (Poz.PickPozEntitiesByDia(etriyeler, cap, kanca) == false)
                return;

            Poz.UpdateEtrKanca(kanca, etriyeler);
            // The message reports how many stirrups were collected and updated.
            ed.WriteMessage(Messages.StirrupsChangedMessage, new object[] { etriyeler.Count });
        }

        [CommandMethod("TAL_LANTAVO", "DP_ETRBOYUT", CommandFlags.Modal)]
        public void cmd_ETRBOYUT()
        {
            Editor ed = EditorHelpers.GetEditor('ë', 'º');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 440, 413);
                return;
            }
            DP_ETRBOYUT();
        }

        /// <summary>What DP_ETRBOYUT does past its licence gate.</summary>
        internal void DP_ETRBOYUT()
        {
            Editor ed = EditorHelpers.GetEditor('ë', 'º');
            if (!IsProjectReady()) return;

            // -1 is passed as the default, and any value of 0 or less ends the command. Accepting
            // the default (-1), for example, returns here before the height prompt.
            double en = MetrajCommandHelpers.GetDwgLength(Messages.NewStirrupWidthPrompt, -1d, 'ß', 248);
            if (en <= 0d) return;

            double boy = MetrajCommandHelpers.GetDwgLength(Messages.NewStirrupHeightPrompt, -1d, 'ȓ', 564);
            if (boy <= 0d) return;

            List<CDemir> etriyeler = new List<CDemir>();
            // Stirrups are picked without a diameter filter, unlike in DP_ETRKANCA.
            if (Poz.PickPozEntities(etriyeler) == false)
                return;

            // The collected stirrups get the width and height from the two prompts. The message
            // below prints how many were changed.
            Poz.UpdateEtrBoyut(etriyeler, en, boy);
            ed.WriteMessage(Messages.StirrupsChangedMessage, new object[] { etriyeler.Count });
        }

        [CommandMethod("TAL_LANTAVO", "DP_STIL", CommandFlags.Modal)]
        public void cmd_DPSTIL()
        {
            Editor ed = EditorHelpers.GetEditor('Ƹ', 'ǩ');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 395, 430);
                return;
            }
            DP_STIL();
        }

        /// <summary>What DP_STIL does past its licence gate.</summary>
        internal void DP_STIL()
        {
            if (!IsProjectReady()) return;

            // A single-file open dialog is used to choose the style drawing.
            OpenFileDialog dialog = new OpenFileDialog();
            // The title is set again below to MetrajTexts.Session.STILDWG, and that later value is
            // the one the dialog shows.
            dialog.Title = StringTableReader.GetCachedString(6, 1265350341, null);
            dialog.Multiselect = false;
            StringTableReader.SetFilterIndex(dialog, 1, 'Ɗ', 457);
            MetrajCommandHelpers.SetRestoreDirectory(dialog, true, 418, 470);
            dialog.Title = MetrajTexts.Session.STILDWG;
            if (AcadOperations.ShowCommonDialog(dialog, 'ε', 'ϲ') != DialogResult.OK)
                return;

            // Choosing the path already stored (an exact string match) ends the command without
            // storing or importing again.
            if (ProjectGlobals.STILDWG == dialog.FileName)
                return;

            // The new path is stored in ProjectGlobals.STILDWG and passed with a cached string to
            // Utils.ReadRegistryEntry. The style drawing is then imported again.
            ProjectGlobals.STILDWG = dialog.FileName;
            Utils.ReadRegistryEntry(StringTableReader.GetCachedString(7, 1265350308, null), (object)ProjectGlobals.STILDWG);
            Utils.importStyleDwg((Database)null);
        }

        [CommandMethod("TAL_LANTAVO", "DP_OLCEK", CommandFlags.Modal)]
        public void cmd_DPOLCEK()
        {
            Editor ed = EditorHelpers.GetEditor('Ŧ', 'ķ');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 271, 298);
                return;
            }
            DP_OLCEK();
        }

        /// <summary>What DP_OLCEK does past its licence gate.</summary>
        internal void DP_OLCEK()
        {
            Editor ed = EditorHelpers.GetEditor('Ŧ', 'ķ');
            if (!IsProjectReady()) return;

            // Zero and negative values are refused by the prompt itself, so any value that reaches
            // the updates is at least 1.
            PromptIntegerOptions pio = new PromptIntegerOptions(Messages.NewDrawingScalePrompt);
            pio.AllowZero = false;
            pio.AllowNegative = false;
            PromptIntegerResult pir = MetrajCommandHelpers.GetIntegerInput(ed, pio, 'Ʋ', 431);
            if (pir.Status != PromptStatus.OK) return;

            // The annotative scale is set from the entered value first, and updateOlcek runs only
            // after it.
            ModifyEx.updateAnnotative(pir.Value);
            ModifyEx.updateOlcek();
        }

        [CommandMethod("TAL_LANTAVO", "DP_DBGOSTER", CommandFlags.Modal)]
        public void cmd_DPDBGOSTER()
        {
            Editor ed = EditorHelpers.GetEditor('ª', 'û');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 629, 592);
                return;
            }
            DP_DBGOSTER();
        }

        /// <summary>What DP_DBGOSTER does past its licence gate.</summary>
        internal void DP_DBGOSTER()
        {
            if (!IsProjectReady()) return;

            // The project's ShowBkmTxt flag and the displayed gonye text are both switched on.
            // DP_DBGIZLE switches the same two off.
            ProjectGlobals.CurrentProject.ShowBkmTxt = true;
            Utils._dntShowGonyeText(true);
        }

        [CommandMethod("TAL_LANTAVO", "DP_DBGIZLE", CommandFlags.Modal)]
        public void cmd_DPDBGIZLE()
        {
            Editor ed = EditorHelpers.GetEditor('ɜ', 'ȍ');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 684, 649);
                return;
            }
            DP_DBGIZLE();
        }

        /// <summary>What DP_DBGIZLE does past its licence gate.</summary>
        internal void DP_DBGIZLE()
        {
            if (!IsProjectReady()) return;

            // This mirrors DP_DBGOSTER: the project flag and the displayed text are both switched
            // off.
            ProjectGlobals.CurrentProject.ShowBkmTxt = false;
            Utils._dntShowGonyeText(false);
        }

        [CommandMethod("TAL_LANTAVO", "DP_ARLOKU", CommandFlags.Modal)]
        public void cmd_DP_ARLOKU()
        {
            Editor ed = EditorHelpers.GetEditor('ǣ', 'Ʋ');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 258, 295);
                return;
            }

            // The prompt and the save are both handled by ModifyEx, and only when a project is
            // ready.
            if (IsProjectReady()) ModifyEx.PromptAndSaveAraOku();
        }

        [CommandMethod("TAL_LANTAVO", "DP_ETKDEG", CommandFlags.Modal)]
        public void cmd_DP_ETKDEG()
        {
            Editor ed = EditorHelpers.GetEditor('Ϭ', 'ν');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 69, 96);
                return;
            }

            // The label type is prompted for and applied inside ModifyEx.
            if (IsProjectReady()) ModifyEx.PromptLabelTypeAndApply();
        }

        [CommandMethod("TAL_LANTAVO", "DP_ETKLGOS", CommandFlags.Modal)]
        public void cmd_DP_ETKLGOS()
        {
            Editor ed = EditorHelpers.GetEditor('ʏ', '˞');
            if (!Utils.doCmdChecks())
            {
                MetrajCommandHelpers.WriteEditorMessage(ed, Messages.LockInvalidError, 647, 674);
                return;
            }

            // The balloon total is shown by ModifyEx.ShowBalloonTotal.
            if (IsProjectReady()) ModifyEx.ShowBalloonTotal();
        }

        [CommandMethod("TAL_LANTAVO", "DP_TR", CommandFlags.Modal)]
        public void cmd_DP_TR()
        {
            // The language switch skips the command checks and the project test. It passes a
            // cached string to ChangeLanguage, as DP_EN does with a different one.
            EditorHelpers.ChangeLanguage(StringTableReader.GetCachedString(7, 1265350264, null), 'á', 244);
        }

        [CommandMethod("TAL_LANTAVO", "DP_EN", CommandFlags.Modal)]
        public void cmd_DP_EN()
        {
            EditorHelpers.ChangeLanguage(StringTableReader.GetCachedString(5, 1265350300, null), '\u0013', 6);
        }
        #endregion



    }// class

}// namespace
