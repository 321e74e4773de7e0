/*
 * Sets up, collects data for and draws rebar tables, and renumbers bar positions. The constructor
 * reads the current project to fill the shared Placement state. It sets a start number of 1 and a
 * default insertion point, derives a unit scale, and writes table margins and text heights into
 * the working database. It also creates a table template chosen by the project's language.
 * cmdMetraj and InitializeData then run a fixed chain of prompts and data steps, each able to
 * abort, before dispatching on the project's table type to one builder. The static members print
 * one picked bar's data or clear and reassign position numbers on picked bars.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using App.Icons;
using LANTAVO.Main;

namespace LANTAVO.DemMetraj
{
    public partial class Metraj
    {
        private static uint defaultRevision;
        private static uint initialRevision;
        private static CDemir emptyItem;
        private Dictionary<ObjectId, CDemir> ItemsById;
        private Dictionary<int, CDemir> BlockMap;
        private List<CStyle> styles;
        private List<string> labels;
        /// <summary>
        /// Unit factor set once in the constructor as 0.01 / UF; every margin and text height below
        /// is a multiple of it, so with UF = 0.01 it is 1 and a 5 margin stays 5, while with UF =
        /// 0.001 it is 10 and the margin becomes 50.
        /// </summary>
        private double scale;
        /// <summary>
        /// Holds a decoded default until PromptTableHeader replaces it with the text the user
        /// typed.
        /// </summary>
        public string TableHeader;
        private ObjectId tableId;
        /// <summary>
        /// State shared with the table builders: items, diameters, start number, insertion point,
        /// sign text and template all live here.
        /// </summary>
        private DatabaseHelper.MetrajState Placement;

        /// <summary>
        /// Native export from a helper library; in this file it is called only by cmdPozReset,
        /// which discards the returned value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DpHelper.dll", EntryPoint = "GetArxProv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern uint GetArxProv(uint p0, uint p1);

        /// <summary>
        /// Reads ProjectGlobals.CurrentProject several times, so a current project must exist
        /// before a Metraj is constructed.
        /// </summary>
        public Metraj()
        {
            this.Placement = new DatabaseHelper.MetrajState();
            this.ItemsById = new Dictionary<ObjectId, CDemir>();
            this.BlockMap = new Dictionary<int, CDemir>();
            this.Placement.Items = new List<CDemir>();
            this.styles = new List<CStyle>();
            this.Placement.Diameters = new List<int>();
            this.labels = new List<string>();
            int num = 1;
            // Start number defaults to 1; InitializeData and cmdMetraj overwrite it with the
            // prompted value.
            this.Placement.StartNumber = num;
            this.TableHeader = RebarNative.DecodeString(23, 0, 312221385, 14);
            Point3d point3d2 = BlockPlacementJig.OriginPoint(549, 570);
            this.Placement.InsertionPoint = point3d2;
            // Hooks OnAssemblyResolve into the current AppDomain before the template type is
            // resolved further down, so an assembly lookup failing during that step is answered by
            // the handler.
            Numerator.AddAssemblyResolve<ResolveEventHandler, AppDomain>(RebarMessages.GetCurrentAppDomain('ś', 'Ĺ'), new ResolveEventHandler(Metraj.OnAssemblyResolve), 502, 495);
            // Worked example: UF = 0.01 gives scale = 0.01 / 0.01 = 1.
            this.scale = 0.01 / ProjectGlobals.CurrentProject.UF;

            // Only a SignFormat of exactly 130 takes the first string; every other value takes the
            // second.
            string sign = ProjectGlobals.CurrentProject.SignFormat == 130 ? RebarNative.DecodeString(28, 2, 312219499, 10) : StringTables.DecodeString(1776710269, 'x', 1, null);
            this.Placement.SignText = sign;
            // The first style gets margins of 5 and 2 and text heights of 12, 12 and 10; the
            // second style gets margins of 5 and 2 and heights of 6. All are scaled, so they
            // follow the project's unit factor.
            BalloonPlacementJig.SetTableMargins<string, Database>(fChangeProp.GetWorkingDatabase('ń', 278), TableTemplate.DecodeString(963054359, null, 4), 5d * this.scale, 'ś', 291);
            BalloonPlacementJig.SetTableMargins<string, Database>(fChangeProp.GetWorkingDatabase('Ǐ', 413), TableTemplate.DecodeString(963054352, null, 3), 2d * this.scale, 'Γ', 1002);
            dpDimStyle.SetTextHeight<string, Database>(fChangeProp.GetWorkingDatabase('̙', 843), TableTemplate.DecodeString(963054352, null, 3), 12d * this.scale, 12d * this.scale, 10d * this.scale, 527, 612);
            BalloonPlacementJig.SetTableMargins<string, Database>(fChangeProp.GetWorkingDatabase('ƥ', 503), RebarNative.DecodeString(7, 5, 312219491, 25), 5d * this.scale, 'ð', 136);
            BalloonPlacementJig.SetTableMargins<string, Database>(fChangeProp.GetWorkingDatabase('\u0086', 212), RebarNative.DecodeString(31, 3, 312219493, 2), 2d * this.scale, 'ϫ', 914);
            dpDimStyle.SetTextHeight<string, Database>(fChangeProp.GetWorkingDatabase('Ȕ', 582), RebarNative.DecodeString(6, 4, 312219490, 3), 6d * this.scale, 6d * this.scale, 6d * this.scale, 115, 24);

            // Any language other than Turkish or English falls through to the third template.
            if (ProjectGlobals.CurrentProject.MetrajDili == MetLang.Turkish)
            {
                this.Placement.Template = CreateMetInstance(TableTemplate.DecodeString(963054337, null, 1));
            }
            else if (ProjectGlobals.CurrentProject.MetrajDili == MetLang.English)
            {
                this.Placement.Template = CreateMetInstance(StringTables.DecodeString(1776710242, 'Ã', 5, null));
            }
            else
            {
                this.Placement.Template = CreateMetInstance(TableTemplate.DecodeString(963054340, null, 4));
            }
        }

        /// <summary>
        /// Resolves a type from the given name and builds it with its public parameterless
        /// constructor. Activator throws if the resolved type is null or has no such constructor,
        /// and the cast throws if the type is not a TableTemplate.
        /// </summary>
        private static TableTemplate CreateMetInstance(string b)
        {
            Type type = LayName.ResolveType<string>(b, 'Έ', 943);

            return (TableTemplate)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Ignores the requested assembly name in args and answers every resolve request with the
        /// same assembly obtained for typeof(Metraj).
        /// </summary>
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return BlockPlacementJig.GetAssembly<Type>(typeof(Metraj), 752, '˛');
        }

        /// <summary>
        /// Lets the user pick one object of the Donati type, converts it to a CDemir, and writes
        /// its quantity, diameter, type, role, labels, average length and system to the command
        /// line; a cancelled pick returns with no output.
        /// </summary>
        internal static void WriteRebarInfo()
        {
            Editor editor = IconResources.GetEditor('˅', 682);
            // Starts empty and is filled through ref only when the pick succeeds.
            ObjectId donatiId = RebarNative.GetEmptyObjectId(708, '˗');
            if (!EtikTip.TryPickObject<string, Type>(TableTemplate.DecodeString(963054581, null, 7), typeof(Braviro.Rebar.Donati), ref donatiId, 139, 228))
            {
                return;
            }

            CDemir c = new CDemir();
            Utils.dmrFromDonati(donatiId, ref c);
            fObjectProp.WriteEditorMessage<Editor, string>(editor, StringTables.DecodeString(1776710167, '\u001C', 2, null), new object[] { c.QtyLabel, c.Dia }, 689, 721);
            fObjectProp.WriteEditorMessage<Editor, string>(editor, EtikTip.DecodeString(1L, 3, 1548108460, typeof(Utils.LayerDescMatcher)), new object[] { c.PozType, c.StrRole }, 180, 212);
            fObjectProp.WriteEditorMessage<Editor, string>(editor, RebarNative.DecodeString(16, 1, 312219511, 20), new object[] { c.DTip }, 708, 676);
            fObjectProp.WriteEditorMessage<Editor, string>(editor, TableTemplate.DecodeString(963054566, null, 7), new object[] { c.LabelA, c.LabelB, c.LabelC, c.LabelD }, 798, 894);
            editor.WriteMessage(TableTemplate.DecodeString(963054529, null, 6), new object[] { c.AvLen });
            editor.WriteMessage(StringTables.DecodeString(1776710146, '8', 4, null), new object[] { c.Sistem });
        }

        /// <summary>
        /// Regenerates the drawing, then asks for a table title with the template's TITLE as
        /// default. Spaces are allowed so multi-word titles are accepted. Any status other than OK,
        /// such as a cancel, returns false and leaves TableHeader unchanged.
        /// </summary>
        private bool PromptTableHeader()
        {
            Utils._balRegenGap();
            RebarNative._dntRegenGap();
            Editor editor = IconResources.GetEditor('Ņ', 298);
            PromptStringOptions promptStringOptions = new PromptStringOptions(TableTemplate.DecodeString(963054518, null, 3));
            fLisans.SetDefaultValue<string, PromptStringOptions>(promptStringOptions, Placement.Template.TITLE, 676, 'ʙ');
            BlockPlacementJig.SetAllowSpaces<PromptStringOptions>(promptStringOptions, true, 863, '̈');
            PromptResult result = RebarNative.GetPromptString<Editor, PromptStringOptions>(editor, promptStringOptions, '\u0010', '#');
            if (result.Status != PromptStatus.OK)
            {
                return false;
            }

            TableHeader = result.StringResult;
            return true;
        }

        /// <summary>
        /// Order is fixed: title, start number, grouping by position number, diameter list, base
        /// point, then the builder. Each step that reports failure returns false before any later
        /// prompt is shown.
        /// </summary>
        internal bool InitializeData()
        {
            if (!PromptTableHeader())
            {
                return false;
            }

            int value = this.PromptForDefaultInteger();
            // The value is stored before it is checked, so a rejected number such as 0 or -3
            // remains in Placement after the method returns false.
            this.Placement.StartNumber = value;
            if (this.Placement.StartNumber < 1)
            {
                return false;
            }
            if (!this.GroupByPozNo())
            {
                return false;
            }
            // Rebuilt after grouping so the diameter list reflects the grouped items; this step
            // reports no failure.
            RebuildSortedDiaList();
            if (!this.PromptBasePoint())
            {
                return false;
            }

            // The builder's result becomes the method's result; a table type not listed here
            // returns true without drawing anything.
            switch (RebarNative.GetTableType<CProject>(ProjectGlobals.CurrentProject, '·', 'ì'))
            {
                case TableType.Normal:
                    return this.BuildDetailTable();
                case TableType.TGType:
                    return this.BuildHeaderTable();
                case TableType.Russian:
                    return this.PopulateTable();
                case TableType.WithDesc:
                    return this.BuildTable();
                case TableType.GapInfo:
                    return this.BuildSummaryTable();
                case TableType.Compact:
                    return this.RunMetraj();
                default:
                    return true;
            }
        }

        /// <summary>
        /// Same flow as InitializeData, except that the Russian table type gets the list and
        /// diameter preparation it needs instead of aggregation.
        /// </summary>
        public bool cmdMetraj()
        {
            if (!this.PromptTableHeader())
            {
                return false;
            }
            // Same start-number rule as InitializeData: anything below 1 stops the command after
            // the value has been stored.
            int value = this.PromptForDefaultInteger();
            this.Placement.StartNumber = value;
            if (this.Placement.StartNumber < 1)
            {
                return false;
            }
            // The Russian table uses BuildBomList and RebuildDiaList, which report no failure, so
            // only the other table types can stop at this point.
            if (RebarNative.GetTableType<CProject>(ProjectGlobals.CurrentProject, 'Ŋ', 'đ') == TableType.Russian)
            {
                this.BuildBomList();
                this.RebuildDiaList();
            }
            else
            {
                // For every non-Russian table type, aggregation must succeed before the sorted
                // diameter list is rebuilt.
                if (!this.AggregateItems())
                {
                    return false;
                }
                this.RebuildSortedDiaList();
            }
            if (!this.PromptBasePoint())
            {
                return false;
            }

            // The table type is read again here, after the base point prompt, and decides which
            // builder runs.
            switch (RebarNative.GetTableType<CProject>(ProjectGlobals.CurrentProject, 'Ǚ', 'Ƃ'))
            {
                case TableType.Normal:
                    return this.BuildDetailTable();
                case TableType.TGType:
                    return this.BuildHeaderTable();
                case TableType.Russian:
                    return this.PopulateTable();
                case TableType.WithDesc:
                    return this.BuildTable();
                case TableType.GapInfo:
                    return this.BuildSummaryTable();
                case TableType.Compact:
                    return this.RunMetraj();
                default:
                    return true;
            }
        }

        /// <summary>
        /// Clears PozNo only on picked bars whose RevNo equals the project's current revision and
        /// writes each change back through donUpdatePozNo. Bars of other revisions are left alone,
        /// and no new numbers are assigned.
        /// </summary>
        public static bool cmdPozReset()
        {
            GetArxProv(23768u, 41890u);
            GetArxProv(23768u, 41890u);
            // Keyed by ObjectId so each picked bar appears once and can be written back to its own
            // entity.
            Dictionary<ObjectId, CDemir> demirObjects = new Dictionary<ObjectId, CDemir>();
            if (!Poz.PickPozCollection(demirObjects, true))
            {
                return false;
            }

            foreach (KeyValuePair<ObjectId, CDemir> kvp in demirObjects)
            {
                CDemir demir = kvp.Value;
                if (demir.RevNo == ProjectGlobals.CurrentProject.RevNo)
                {
                    demir.PozNo = 0;
                    Utils.donUpdatePozNo(kvp.Key, demir);
                }
            }

            return true;
        }

        /// <summary>
        /// Clears PozNo on every picked bar regardless of revision, then hands the whole collection
        /// to AssignPositionNumbers.
        /// </summary>
        internal static bool ResetPozNumbers2()
        {
            Dictionary<ObjectId, CDemir> demirObjects = new Dictionary<ObjectId, CDemir>();
            if (!Poz.PickPozCollection(demirObjects, true))
            {
                return false;
            }

            foreach (KeyValuePair<ObjectId, CDemir> kvp in demirObjects)
            {
                CDemir demir = kvp.Value;
                demir.PozNo = 0;
            }

            // The counter starts at 0 and is passed by ref, so AssignPositionNumbers decides the
            // first number from that start value.
            int num = 0;
            AssignPositionNumbers(demirObjects, ref num);

            return true;
        }

        /// <summary>
        /// Picks only bars of the current revision, then continues numbering from the value
        /// returned by Poz.getLast, so earlier revisions keep their numbers.
        /// </summary>
        internal static bool ResetPozNumbersByRevision()
        {
            Dictionary<ObjectId, CDemir> cdemirObjects = new Dictionary<ObjectId, CDemir>();
            if (!Poz.PickPozObjectsByRevision(cdemirObjects, ProjectGlobals.CurrentProject.RevNo))
            {
                return false;
            }

            // Clearing first makes every bar of the current revision look unnumbered to
            // AssignPositionNumbers.
            foreach (KeyValuePair<ObjectId, CDemir> kvp in cdemirObjects)
            {
                CDemir demir = kvp.Value;
                demir.PozNo = 0;
            }

            // Despite its name, revNo holds the value from Poz.getLast, which is used as the
            // starting counter for the renumbering.
            int revNo = Poz.getLast();
            AssignPositionNumbers(cdemirObjects, ref revNo);

            return true;
        }
    }
}
