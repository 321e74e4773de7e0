/*
 * Asks the user on the AutoCAD command line for the parts of the selected beam. It gets the beam's
 * name, each side's axis, each side's seating type, and then copies axis values onto the beam. All
 * these methods read and write the shared SelectedKiris object. LoadAxisData reads MesnL/MesnR and
 * AksL/AksR, and PromptSeatingKeyword calls Contains on AksL/AksR, so those fields must be set
 * before either runs. Any prompt the user cancels makes its method return false, and the fields it
 * had not yet reached stay as they were.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Windows;

using System.Windows.Forms;
using Braviro.Acad;
using LANTAVO.Main;


namespace LANTAVO.Kiris
{
    public partial class KirisForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Fills both combo boxes (names differing only in case) from axisSettings.GroupNames. Each
        /// box is cleared first, so calling this again does not add duplicate entries.
        /// </summary>
        private void PopulateAxisLists()
        {
            AxisComboBox.Items.Clear();
            foreach (String aks in axisSettings.GroupNames) AxisComboBox.Items.Add(aks);

            axisComboBox.Items.Clear();
            foreach (String aks in axisSettings.GroupNames) axisComboBox.Items.Add(aks);
        }

        private bool RunNameInput()
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.
             Application.DocumentManager.MdiActiveDocument.Editor;

            ObjectId oid;
            string kod;
            StringCollection kod_strings;

            // kod and oid are passed by ref to pickText, so it can replace them. The code after
            // this reads them as the picked text and the entity that holds it.
            kod = LookupCachedString(26551022, typeof(Resources2.ColorKey), 7);
            oid = ObjectId.Null;

            if (!Braviro.Acad.Pick.pickText(ed, cmdKiris.DecodeString(null, 'Ø', 660537908, 3), ref kod, ref oid))
            {
                return false;
            }

            kod_strings = new StringCollection();
            // Splits the picked text with ' ' as the separator. One or two tokens are accepted and
            // only the first becomes the name, so "A B" gives Name "A". Three or more tokens are
            // rejected with a message.
            App.Icons.FlagState.SplitStringList(kod, ' ', ref kod_strings, 226, '\u0084');

            if (kod_strings.Count > 2)
            {
                ed.WriteMessage(cmdKiris.DecodeString(null, 'V', 660537879, 7));
                return false;
            }

            SelectedKiris.Name = kod_strings[0];
            // Stores the name as xdata on the picked text entity, so the name stays attached to
            // that text in the drawing.
            Braviro.Acad.XData.appendXData(oid, LookupCachedString(26552583, typeof(Section), 7), SelectedKiris.Name);

            return true;
        }

        /// <summary>
        /// Takes the beam name either from typed text or, through the one keyword, from a text
        /// entity picked by RunNameInput.
        /// </summary>
        bool PromptSideKeyword()
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.
               Application.DocumentManager.MdiActiveDocument.Editor;
            PromptKeywordOptions pko = new PromptKeywordOptions(cmdKiris.DecodeString(null, '\u0083', 660537840, 0));

            // Arbitrary input is allowed, so anything the user types that is not the keyword is
            // used as the name as it is.
            pko.AllowArbitraryInput = true;
            pko.AllowNone = false;
            pko.Keywords.Add(LookupCachedString(26552627, typeof(Resources2.ResourceKey), 2), cmdKiris.DecodeString(null, 'Y', 660537819, 4));

            PromptResult pr = ed.GetKeywords(pko);
            // Both OK and Keyword count as success; any other status, such as a cancel, aborts.
            if (pr.Status != PromptStatus.OK && pr.Status != PromptStatus.Keyword)
                return false;
            if (pr.StringResult == LookupCachedString(26552633, typeof(KirisForm), 8))
                return RunNameInput();
            else
            {
                SelectedKiris.Name = pr.StringResult;
                return true;

            }
        }

        /// <summary>
        /// Sets one side's axis, chosen by sol_sag. The user either picks a Line or enters the
        /// keyword. The keyword path clears that side's axis values and asks for a distance. The
        /// Line path takes the axis name from the line's xdata, or from a picked text when the line
        /// has none.
        /// </summary>
        bool PromptAxisPoints(Dir sol_sag)
        {

            ObjectId oid;
            string kod;
            PromptDistanceOptions prdo;

            Editor ed = Autodesk.AutoCAD.ApplicationServices.
                Application.DocumentManager.MdiActiveDocument.Editor;


            string pr4;

            if (sol_sag == Dir.Left)
                pr4 = cmdKiris.DecodeString(null, 'â', 660537786, 8);
            else
                pr4 = cmdKiris.DecodeString(null, ',', 660537816, 8);

            PromptEntityOptions peo4 = new PromptEntityOptions(pr4);

            peo4.SetRejectMessage("Bir çizgi seçiniz!");

            // Passing true asks for exact class matching, so only Line entities are accepted and
            // entities derived from Line are rejected.
            peo4.AddAllowedClass(typeof(Line), true);
            peo4.Keywords.Add(LookupCachedString(26552635, typeof(Kiris), 3), LookupCachedString(26551152, typeof(AxisExpectedMatcher), 3));

            PromptEntityResult entRes4 = ed.GetEntity(peo4);

            if (entRes4.Status == PromptStatus.Keyword)
            {
                if (sol_sag == Dir.Left)
                {
                    SelectedKiris.AksL = LookupCachedString(26552971, typeof(Kiris), 0);
                    // Setting NoDef makes LoadAxisData return early for this side, so the zeroed
                    // S1/S2 values are not overwritten.
                    SelectedKiris.S2UL = 0; SelectedKiris.S1UL = 0;
                    SelectedKiris.MesnL = OturmaTipi.NoDef;
                }
                else
                {
                    SelectedKiris.AksR = LookupCachedString(26552974, typeof(AxisExpectedMatcher), 5);
                    SelectedKiris.S2UR = 0; SelectedKiris.S1UR = 0;
                    SelectedKiris.MesnR = OturmaTipi.NoDef;
                }

                prdo = new PromptDistanceOptions(cmdKiris.DecodeString(null, '<', 660537669, 2));
                // Negative and zero distances are both refused, so EtrBos is always greater than
                // zero when set here. EtrBos is one field shared by both sides.
                prdo.AllowNegative = false;
                prdo.AllowZero = false;

                PromptDoubleResult pdr = ed.GetDistance(prdo);
                if (pdr.Status != PromptStatus.OK)
                    return false;

                SelectedKiris.EtrBos = pdr.Value;
                return true;
            }

            if (entRes4.Status != PromptStatus.OK)
            {
                return false;
            }

            oid = entRes4.ObjectId;

            kod = LookupCachedString(26551023, typeof(AxisExpectedMatcher), 6);

            // If the line already carries the axis name in its xdata, it is used directly and no
            // text pick is needed.
            if (Braviro.Acad.XData.XDreadString(oid, cmdKiris.DecodeString(null, '{', 660537659, 1), ref kod))
            {
                if (sol_sag == Dir.Left) SelectedKiris.AksL = kod; else SelectedKiris.AksR = kod;
                return true;
            }

            ed.WriteMessage(LookupCachedString(26552609, typeof(Resources2.CharTable), 0));
            ObjectId text_oid = ObjectId.Null;

            if (!Braviro.Acad.Pick.pickText(ed, LookupCachedString(26552692, typeof(cmdKiris), 4), ref kod, ref text_oid))
                return false;

            if (sol_sag == Dir.Left) SelectedKiris.AksL = kod; else SelectedKiris.AksR = kod;

            // Writes the name back onto the line's xdata, so the next pick of the same line takes
            // the direct xdata path above.
            Braviro.Acad.XData.appendXData(oid, cmdKiris.DecodeString(null, '\u0091', 660537650, 8), kod);

            return true;
        }

        /// <summary>
        /// Copies four values from the axis that Utils.getAks finds by MainAxis and the side's axis
        /// name. For the left side, for example, S2U goes to S2UL and S2A goes to S2BL. It returns
        /// true without changes when the seating is NoDef, and false when no CAks is found.
        /// </summary>
        private bool LoadAxisData(Dir sol_sag)
        {

            CAks akss;
            string _name;
            OturmaTipi mesnet;

            if (sol_sag == Dir.Left) mesnet = SelectedKiris.MesnL;
            else mesnet = SelectedKiris.MesnR;

            if (mesnet == OturmaTipi.NoDef)
                return true;

            if (sol_sag == Dir.Left) _name = SelectedKiris.AksL;
            else _name = SelectedKiris.AksR;

            akss = Utils.getAks(aksList, SelectedKiris.MainAxis, _name);


            // The is test is false for null, so a failed lookup returns false and SelectedKiris is
            // left unchanged.
            if (!(akss is CAks))
                return false;


            if (sol_sag == Dir.Left)
            {
                SelectedKiris.S2UL = akss.S2U;
                SelectedKiris.S1UL = akss.S1U;
                SelectedKiris.S2BL = akss.S2A;
                SelectedKiris.S1BL = akss.S1A;
            }
            else
            {

                SelectedKiris.S2UR = akss.S2U;
                SelectedKiris.S1UR = akss.S1U;
                SelectedKiris.S2BR = akss.S2A;
                SelectedKiris.S1BR = akss.S1A;
            }

            return true;
        }

        private bool PromptSeatingKeyword(Dir sol_sag)
        {

            PromptKeywordOptions pKeyOpts;
            PromptResult pKeyRes;
            OturmaTipi secenek;
            string secilen;

            if (sol_sag == Dir.Left)
                secilen = SelectedKiris.AksL;
            else
                secilen = SelectedKiris.AksR;

            // When the side's axis name contains this looked-up string, the seating prompt is
            // skipped and the side's Mesn value stays as it was.
            if (secilen.Contains(LookupCachedString(26552971, typeof(fCopyMainAxis), 0)))
                return true;

            pKeyOpts = new PromptKeywordOptions(LookupCachedString(26552704, typeof(Resources2.ResourceKey), 5));
            pKeyOpts.Keywords.Add(cmdKiris.DecodeString(null, '#', 660537611, 3), LookupCachedString(26550483, typeof(PointListHelper), 0));
            pKeyOpts.Keywords.Add(cmdKiris.DecodeString(null, '¸', 660537606, 1), LookupCachedString(26550468, typeof(AxisExpectedMatcher), 3));
            pKeyOpts.Keywords.Add(cmdKiris.DecodeString(null, '\u0016', 660537631, 7), LookupCachedString(26552767, typeof(Kiris), 4));
            pKeyOpts.AllowNone = false;

            Editor ed = Autodesk.AutoCAD.ApplicationServices.
                Application.DocumentManager.MdiActiveDocument.Editor;

            pKeyRes = ed.GetKeywords(pKeyOpts);
            // Any status other than OK aborts, and the side's seating stays unchanged.
            if (pKeyRes.Status != PromptStatus.OK)
                return false;

            // Middle is the fallback when the result matches none of the three compared strings.
            // The first comparison uses Contains and the other two need an exact match.
            secenek = OturmaTipi.Middle;
            string sonuc = pKeyRes.StringResult;

            if (sonuc.Contains(cmdKiris.DecodeString(null, '¨', 660537612, 4)))
                secenek = OturmaTipi.Left;
            else if (sonuc == cmdKiris.DecodeString(null, '(', 660537626, 2))
                secenek = OturmaTipi.Right;
            else if (sonuc == cmdKiris.DecodeString(null, 'ã', 660537607, 0))
                secenek = OturmaTipi.Middle;

            if (sol_sag == Dir.Left)
                SelectedKiris.MesnL = secenek;
            else
                SelectedKiris.MesnR = secenek;

            return true;
        }
    }
}
