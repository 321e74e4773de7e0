/*
 * Keeps the CAks records in aksList grouped by MainAxis, each with a 1-based Index within its
 * axis, and keeps the KIRS list in step with them. It copies a whole axis's records onto another
 * axis and builds new records either by picking text and a line in the drawing or from a typed
 * name. It also deletes records and closes the numbering gap, and edits a record's description and
 * values. Most methods leave the record they work on in axisSettings.CurrentAks, and later steps
 * in the same method read and fill it there.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>
        /// The pixel at (0,0) of each bitmap is made transparent, so the corner colour acts as
        /// background on the toolbar and image buttons; the casts require both resources to be
        /// Bitmaps.
        /// </summary>
        private void SetButtonImage()
        {
            Image _img = Resources2.CharTable.Graphic04;
            ((Bitmap)_img).MakeTransparent(((Bitmap)_img).GetPixel(0, 0));
            axisSettings.toolStripButton.Image = _img;
            _img = Resources2.CharTable.Graphic08;
            ((Bitmap)_img).MakeTransparent(((Bitmap)_img).GetPixel(0, 0));
            axisSettings.imageButton.Image = _img;
        }

        /// <summary>
        /// If MainAxis already exists, its old records are first removed from aksList and KIRS, so
        /// the copy replaces them rather than adding to them. Otherwise the name is registered in
        /// MainAxes and the combo box first. In both cases every record of axis S1 is then copied
        /// onto MainAxis, and the method returns true.
        /// </summary>
        private bool TryAddAxis(string S1, string MainAxis)
        {
            if (axisSettings.MainAxes.Contains(MainAxis))
            {
                RemoveAksByAxis(MainAxis);
                RemoveKirisByAxis(MainAxis);
                AddOrUpdateAks(S1, MainAxis);
            }
            else
            {
                axisSettings.MainAxes.Add(MainAxis);
                axisComboBox2.Items.Add(MainAxis);
                AddOrUpdateAks(S1, MainAxis);
            }
            return true;
        }

        private void RemoveAksByAxis(string S1)
        {
            for (int i = 0; i < aksList.Count; i++)
            {
                if (aksList[i].MainAxis == S1)
                {
                    // Stepping i back after RemoveAt makes the element that moved into slot i get
                    // checked next; without it, two matching records in a row would leave the
                    // second one in place.
                    aksList.RemoveAt(i--);
                }
            }
        }

        private void RemoveKirisByAxis(string S1)
        {
            for (int i = 0; i < KIRS.Count; i++)
            {
                if (KIRS[i].MainAxis == S1)
                {
                    KIRS.RemoveAt(i--);
                }
            }
        }

        /// <summary>
        /// Each record on axis S1 is cloned, retagged with MainAxis and appended to the end of
        /// aksList; the source records stay unchanged.
        /// </summary>
        private void AddOrUpdateAks(string S1, string MainAxis)
        {
            for (int i = 0; i < aksList.Count; i++)
            {
                if (aksList[i].MainAxis == S1)
                {
                    object copy = aksList[i].Clone();
                    (copy as CAks).MainAxis = MainAxis;
                    aksList.Add(copy as CAks);
                }
            }
        }

        private void UpdateMenuState2()
        {
            int aksCount = 0;
            int aksIndex = 0;
            // Add is offered only when the axis has rows and no Kiris entry exists yet for the
            // current axis and record name.
            contextMenuItem.Enabled = axisSettings.AksRowCount > 0 && !FindKiris(axisSettings.MainAxis, axisSettings.AksName);
            aksCount = Utils.getAksCount(aksList, axisSettings.MainAxis);
            aksIndex = Utils.getAksIndex(aksList, axisSettings.MainAxis, axisSettings.AksName);
            // Records on an axis are numbered 1 to aksCount. Remove stays off for the first record and
            // Rename for the last. With three records, index 1 allows only Rename and index 3 only
            // Remove.
            RemoveMenuItem.Enabled = aksCount > 1 && aksList[aksIndex].Index > 1;
            RenameMenuItem.Enabled = aksCount > 1 && aksList[aksIndex].Index < aksCount;
        }

        /// <summary>
        /// The user is asked to pick text until a pick succeeds. With checkUnique set, a label that
        /// already names a record on the current axis makes it ask again. Cancelling returns false
        /// and leaves CurrentAks.Name untouched.
        /// </summary>
        private bool SelectAks(bool checkUnique)
        {
            string label = LookupCachedString(26551018, typeof(AxisNameMatcher), 3);
            Editor editor = (Editor)GetActiveEditor('ǲ', 504);
            ObjectId prevId = default(ObjectId);
            while (true)
            {
                if (!KirisMessages.PickText(editor, LookupCachedString(26552696, typeof(AxisExpectedMatcher), 8), ref label, ref prevId, 35, 106))
                {
                    return false;
                }
                if (!checkUnique || !Utils.containsAks(aksList, axisSettings.MainAxis, label))
                {
                    break;
                }
            }
            axisSettings.CurrentAks.Name = label;
            return true;
        }

        /// <summary>
        /// This needs CurrentAks.Name to be set already (SelectAks does it), because that name is
        /// written as xdata onto the picked entity after its handle is stored.
        /// </summary>
        private bool ReadAksSelection()
        {
            ObjectId prevId = default(ObjectId);
            string handle = LookupCachedString(26551018, typeof(AxisNameChecker), 3);
            if (!KirisMessages.PickLine(cmdKiris.DecodeString(null, 'ë', 660539329, 2), ref prevId, ref handle, 360, 'ĥ'))
            {
                return false;
            }
            axisSettings.CurrentAks.Handle = handle;
            fCopyMainAxis.AppendXData(prevId, cmdKiris.DecodeString(null, 'Ã', 660537659, 1), axisSettings.CurrentAks.Name, 'ͮ', 778);
            return true;
        }

        /// <summary>
        /// Both distances reject negative input. The first one defaults to aksOffset and is saved
        /// back into aksOffset, so the next record offers the same value. A is S1A + S2A: entering
        /// 2.5 and 3.0 gives A = 5.5. Cancelling the second prompt returns false, but the first
        /// value is already stored in CurrentAks and aksOffset.
        /// </summary>
        private bool PromptDistances()
        {
            Editor editor = (Editor)GetActiveEditor('ƀ', 394);
            PromptDistanceOptions promptDistanceOptions = new PromptDistanceOptions(LookupCachedString(26554134, typeof(KirisMessages), 4));
            promptDistanceOptions.AllowNegative = false;
            Section.ConfigureNumericalOptions(promptDistanceOptions, false, 514, 'Ƀ');
            ControlHelpers.SetDefaultDistance(promptDistanceOptions, aksOffset, '\u0089', 'Ñ');
            PromptDoubleResult promptDoubleResult = editor.GetDistance(promptDistanceOptions);
            if (promptDoubleResult.Status != PromptStatus.OK)
            {
                return false;
            }
            double firstDistance = promptDoubleResult.Value;
            ControlHelpers.SetDefaultDistance(promptDistanceOptions, firstDistance, '@', '\u0018');
            aksOffset = firstDistance;
            axisSettings.CurrentAks.S1U = firstDistance;
            axisSettings.CurrentAks.S1A = firstDistance;
            promptDistanceOptions.Message = LookupCachedString(26554151, typeof(fEtriye), 3);
            promptDoubleResult = editor.GetDistance(promptDistanceOptions);
            if (promptDoubleResult.Status != PromptStatus.OK)
            {
                return false;
            }
            axisSettings.CurrentAks.S2U = axisSettings.CurrentAks.S2A = promptDoubleResult.Value;
            axisSettings.CurrentAks.A = axisSettings.CurrentAks.S1A + axisSettings.CurrentAks.S2A;
            return true;
        }

        /// <summary>
        /// This loop adds records until the user cancels the text pick, which counts as a normal
        /// end and returns true. Cancelling the line pick or a distance returns false. The
        /// half-built record is dropped because it is only appended after every step succeeds. A
        /// new CAks is made on each pass so that appended records never share an instance.
        /// </summary>
        private bool AddNewAks()
        {
            while (true)
            {
                axisSettings.CurrentAks = new CAks();
                if (!SelectAks(true))
                {
                    return true;
                }
                if (!ReadAksSelection())
                {
                    return false;
                }
                if (!PromptDistances())
                {
                    return false;
                }
                axisSettings.CurrentAks.MainAxis = axisSettings.MainAxis;
                // MainAxis is assigned before the index is taken, so the numbering continues
                // within this axis.
                axisSettings.CurrentAks.Index = Utils.getNextAksIndex(aksList, axisSettings.CurrentAks.MainAxis);
                aksList.Add(axisSettings.CurrentAks);
            }
        }

        /// <summary>
        /// Answering No returns true and changes nothing; a record that cannot be found returns
        /// false. Deleting Index 2 of four records on the axis turns records 3 and 4 into 2 and 3,
        /// which keeps the 1-to-count numbering that UpdateMenuState2 relies on.
        /// </summary>
        private bool DeleteAks()
        {
            string message = string.Format(cmdKiris.DecodeString(null, '¨', 660537357, 6), LookupCachedString(26552397, typeof(LabelFormat), 1), axisSettings.AksName);
            DialogResult dialogResult = MessageBox.Show(message, cmdKiris.DecodeString(null, ';', 660540264, 3), MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.No)
            {
                return true;
            }
            if (!Utils.containsAks(aksList, axisSettings.MainAxis, axisSettings.AksName))
            {
                return false;
            }
            int aksIndex = Utils.getAksIndex(aksList, axisSettings.MainAxis, axisSettings.AksName);
            if (aksIndex < 0)
            {
                return false;
            }
            int deletedIndex = aksList[aksIndex].Index;
            aksList.RemoveAt(aksIndex);
            for (int i = 0; i < aksList.Count; i++)
            {
                CAks aks = aksList[i];
                // Records on other axes keep their own numbering.
                if (aks.MainAxis != axisSettings.MainAxis)
                {
                    continue;
                }
                if (aks.Index > deletedIndex)
                {
                    aks.Index--;
                    aksList[i] = aks;
                }
            }
            RefreshAksTable();
            return true;
        }

        /// <summary>
        /// The name is refused with a warning if it contains any character from a cached set, or if
        /// any record matches it under MatchesAxisOrExpected. An accepted name gets the next index
        /// on the current axis and a description of the name plus a suffix. It also becomes the
        /// current selection, with isSelected cleared.
        /// </summary>
        private bool CreateAks(string S1)
        {
            ElevationFontKey matcher = new ElevationFontKey
            {
                Owner = this,
                ExpectedName = S1
            };
            if (matcher.ExpectedName.IndexOfAny(LookupCachedString(26550585, typeof(AksSearch), 8).ToCharArray()) >= 0)
            {
                MessageBox.Show(cmdKiris.DecodeString(null, 'S', 660539804, 1), cmdKiris.DecodeString(null, '¾', 660540267, 0), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (aksList.Count(matcher.MatchesAxisOrExpected) > 0)
            {
                MessageBox.Show(cmdKiris.DecodeString(null, 'S', 660537566, 2), cmdKiris.DecodeString(null, '\u0005', 660540265, 2), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            axisSettings.CurrentAks = new CAks();
            axisSettings.CurrentAks.Name = matcher.ExpectedName;
            axisSettings.CurrentAks.Index = Utils.getNextAksIndex(aksList, axisSettings.MainAxis);
            axisSettings.CurrentAks.MainAxis = axisSettings.MainAxis;
            axisSettings.CurrentAks.Desc = matcher.ExpectedName + cmdKiris.DecodeString(null, '\u001B', 660539326, 0);
            axisSettings.AksIndex = axisSettings.CurrentAks.Index;
            axisSettings.AksName = matcher.ExpectedName;
            axisSettings.isSelected = false;
            aksList.Add(axisSettings.CurrentAks);
            return true;
        }

        /// <summary>
        /// The record is found by its old name, and only Desc is replaced; Name stays the same, so
        /// later lookups still use prevName. Returns false when no record matches.
        /// </summary>
        private bool SetAksDescription(string prevName, string currName)
        {
            int aksIndex = Utils.getAksIndex(aksList, axisSettings.MainAxis, prevName);
            if (aksIndex < 0)
            {
                return false;
            }
            axisSettings.CurrentAks = aksList[aksIndex];
            axisSettings.CurrentAks.Desc = currName;
            return true;
        }

        /// <summary>
        /// Only S2U is parsed from S2; S2A and the total A keep their old values. An unknown S1
        /// makes the method return without changing anything. Otherwise the record is passed on so
        /// the Kiris entries keyed by S1 can be refreshed.
        /// </summary>
        private void SetSecondValue(string S1, string S2)
        {
            int aksIndex = Utils.getAksIndex(aksList, axisSettings.MainAxis, S1);
            if (aksIndex < 0)
            {
                return;
            }
            axisSettings.CurrentAks = aksList[aksIndex];
            axisSettings.CurrentAks.S2U = KirisMessages.ParseNumber(S2, 'ǜ', 488);
            UpdateKirisFromAks(S1, axisSettings.CurrentAks);
        }

        /// <summary>
        /// This mirrors SetSecondValue for the first value: only S1U changes, and S1A and A stay as
        /// they were.
        /// </summary>
        private void SetFirstValue(string S1, string S2)
        {
            int aksIndex = Utils.getAksIndex(aksList, axisSettings.MainAxis, S1);
            if (aksIndex < 0)
            {
                return;
            }
            axisSettings.CurrentAks = aksList[aksIndex];
            axisSettings.CurrentAks.S1U = KirisMessages.ParseNumber(S2, 'Ǌ', 510);
            UpdateKirisFromAks(S1, axisSettings.CurrentAks);
        }
    }
}
