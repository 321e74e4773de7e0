/*
 * Fills stirrup bar records for a beam from its width, height and cover, draws bar outlines as
 * polylines, ties drawn bars back to their section record, and works out a stirrup-zone length.
 * The two populate methods share one pattern: convert sizes out of drawing scale, truncate to
 * whole units, scale back, fill size fields A to D on the main bar, then clone it for the inner
 * bars. AddBoundary records each drawn polyline in axisSettings.LastId. AssignEtrLinks finds a
 * section in the sections list by name, stores the bar id on it and saves it as XData.
 */
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using LANTAVO.Main;
using acAp = Autodesk.AutoCAD.ApplicationServices.Application;
using acCol = Autodesk.AutoCAD.Colors;
using acDb = Autodesk.AutoCAD.DatabaseServices;
using acEd = Autodesk.AutoCAD.EditorInput;
using acGem = Autodesk.AutoCAD.Geometry;
using Cursor = System.Windows.Forms.Cursor;
using Keys = System.Windows.Forms.Keys;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form 
    {                      
        #region PopulateDemirs
        private void PopulateDemirs(CKiris pA, double HaddeMax
            , double GapExt, ref CDemir ddA, ref CDemir ddS)
        {            
            // The (int) casts below truncate in scaled units, not drawing units. Example: b=300,
            // Scale=10, Cover=25 gives W=30, hd=2.5, Wn=25, B2=(int)(25/3)=8, B1=16, which become
            // 250, 80 and 160 after scaling back.
            double W = pA.b / axisSettings.Scale;
            double hd = axisSettings.Cover / axisSettings.Scale;
            double Wn = (int)(W - 2 * hd);
            double B2 = (int)(Wn / 3);
            double B1 = 2 * B2;
            Wn *= axisSettings.Scale;
            B2 *= axisSettings.Scale;
            B1 *= axisSettings.Scale;
            // A set DblEtrMid replaces both inner widths when the type is not 1, overriding the
            // thirds split above.
            if (pA.DblEtrMid > 0 && ProjectGlobals.CurrentProject.DblEtrType != 1)
            {
                B2 = B1 = pA.DblEtrMid;
            }
            // The hook length uses the project's EtrKanca when the beam's diameter equals the
            // project default; otherwise it uses the diameter times Scale.
            double ddsLoc = pA.EtrDia1 == ProjectGlobals.CurrentProject.EtrDia1 ? ProjectGlobals.CurrentProject.EtrKanca : pA.EtrDia1 * axisSettings.Scale;
            ddA.SizeA.Multiplier = 2;
            // Size A is the clear height, h minus two covers, and its multiplier of 2 counts both
            // legs.
            ddA.SizeA.Min = ddA.SizeA.Max = pA.h - 2 * axisSettings.Cover;
            ddA.LabelA = GetTextValue(ref ddA.SizeA, 188, 198);
            ddA.SizeC.Multiplier = 1;
            ddA.SizeC.Min = ddA.SizeC.Max = ddsLoc;
            ddA.LabelC = GetTextValue(ref ddA.SizeC, 270, 372);
            ddA.SizeD.Multiplier = 1;
            ddA.SizeD.Min = ddA.SizeD.Max = ddsLoc;
            ddA.LabelD = GetTextValue(ref ddA.SizeD, 101, 31);
            ddA.Dia = pA.EtrDia1;
            ddA.GapEx.Multiplier = 1;
            ddA.GapEx.Min = ddA.GapEx.Max = GapExt;
            ddA.DTip = DemirTipi.Etriye;
            ddA.Formula = FormulaType.Normal; ddA.IncludeBOM = true;
            ddA.ShowTotal = false; ddA.Mult = 1;  ddA.GrpAdet = pA.BenzerAdet;
            ddA.Note = LookupCachedString(26551009, typeof(LabelColumnName), 8);
            ddA.PozType = cmdKiris.DecodeString(null, 'ü', 660537970, 7);
            ddA.IsGap = true;       
            // The clone is taken after every shared field is set, so ddS inherits the diameter,
            // hooks, gap and notes; only its B size and quantity are changed afterwards.
            ddS = CloneDemir(ddA, 396, 414);
            double Hmax = HaddeMax / axisSettings.Scale;
            double Gap = GapExt / axisSettings.Scale;
            // For types other than 1, the outer bar spans the full clear width and the inner bar
            // spans B2. Both get the same count, (int)(Hmax/Gap)+1; for example Hmax=100 and
            // Gap=15 give 6+1=7.
            if (ProjectGlobals.CurrentProject.DblEtrType != 1)
            {
                ddA.SizeB.Min = ddA.SizeB.Max = Wn;
                ddS.SizeB.Min = ddS.SizeB.Max = B2;
                ddS.SizeB.Multiplier = 2;
                ddS.LabelB = GetTextValue(ref ddS.SizeB, 952, 962);
                int qty = (int)(Hmax / Gap) + 1;
                BeamPrompts.SetQuantity(ddS, qty, 831, 835);
                BeamPrompts.SetQuantity(ddA, qty, 605, 545);
                ddS.QtyLabel = ddA.QtyLabel = ddA.Qty.ToString();
            }
            else
            {
                // For type 1 there is no separate inner bar, and callers receive null in ddS. The
                // single bar uses width B1 and is repeated twice through QtyRep.
                ddS = null;
                ddA.SizeB.Min = ddA.SizeB.Max = B1;
                ddA.QtyRep = 2;
                BeamPrompts.SetQuantity(ddA, (int)(Hmax / Gap) + 1, 758, 650);
                ddA.QtyLabel = fCopyMainAxis.FormatText(LookupCachedString(26553082, typeof(LabelStrings), 2), BeamPrompts.GetQuantity(ddA, 963, 932), 940, 'ή');
            }
            // This runs after both branches, so ddA's B multiplier is 2 in every case. Its label
            // is read straight from SizeB.Text rather than built through GetTextValue.
            ddA.SizeB.Multiplier = 2;
            ddA.LabelB = ddA.SizeB.Text;
        }

        #endregion
        #region PopulateRodSet
        private void PopulateRodSet(CKiris pA, double HaddeMax
            , double GapExt, ref CDemir ddA, ref CDemir ddS, ref CDemir GmMk)
        {
            double W = pA.b / axisSettings.Scale;
            double H = pA.h / axisSettings.Scale;
            double hd = axisSettings.Cover / axisSettings.Scale;
            double Hmax = HaddeMax / axisSettings.Scale;
            double Gap = GapExt / axisSettings.Scale;
            double Wn = (int)(W - (2 * hd));
            double Hn = (int)(H - (2 * hd));
            // Here the clear width is split into fifths: B2 is one fifth and B1 is two. For
            // example b=400, Scale=10, Cover=25 gives Wn=35, B2=7, B1=14, scaled back to 350, 70
            // and 140.
            double B2 = (int)(Wn / 5);
            double B1 = B2 * 2;

            double dia =

            pA.EtrDia1 == ProjectGlobals.CurrentProject.EtrDia1 ? ProjectGlobals.CurrentProject.EtrKanca : pA.EtrDia1 * axisSettings.Scale;

            Wn *= axisSettings.Scale;
            Hn *= axisSettings.Scale;
            B1 *= axisSettings.Scale;
            B2 *= axisSettings.Scale;

            ddA.SizeA.Multiplier = 2; ddA.SizeA.Min = ddA.SizeA.Max = Hn;
            ddA.LabelA = GetTextValue(ref ddA.SizeA, 114, 8);
            ddA.SizeB.Multiplier = 2; ddA.SizeB.Min = ddA.SizeB.Max = Wn;
            ddA.LabelB = GetTextValue(ref ddA.SizeB, 430, 468);
            ddA.SizeC.Multiplier = 1; ddA.SizeC.Min = ddA.SizeC.Max = dia;
            ddA.LabelC = GetTextValue(ref ddA.SizeC, 984, 930);
            ddA.SizeD.Multiplier = 1; ddA.SizeD.Min = ddA.SizeD.Max = dia;
            ddA.LabelD = GetTextValue(ref ddA.SizeD, 131, 249);
            ddA.Dia = pA.EtrDia1;
            ddA.GapEx.Multiplier = 1; ddA.GapEx.Min = ddA.GapEx.Max = GapExt;
            BeamPrompts.SetQuantity(ddA, (int)(Hmax / Gap) + 1, 177, 205);
            ddA.QtyLabel = BeamPrompts.GetQuantity(ddA, 441, 478).ToString();
            ddA.DTip = DemirTipi.Etriye;
            ddA.Formula = FormulaType.Normal; ddA.IncludeBOM = true;
            ddA.ShowTotal = false; ddA.Mult = 1; ddA.GrpAdet = pA.BenzerAdet;
            ddA.Note = LookupCachedString(26551009, typeof(AxisNameChecker), 8);
            ddA.PozType = cmdKiris.DecodeString(null, '\u000E', 660537974, 3);
            ddA.IsGap = true;
            // ddS and GmMk are both cloned from the finished ddA. They keep its sizes A, C and D,
            // its gap and its notes, and differ only in width B.
            ddS = CloneDemir(ddA, 813, 831);
            ddS.SizeB.Min = ddS.SizeB.Max = B1;
            ddS.LabelB = GetTextValue(ref ddS.SizeB, 430, 468);
            // Only ddS gets QtyRep 2 and its own formatted quantity label. GmMk keeps the label
            // copied from ddA.
            ddS.QtyRep = 2;
            ddS.Qty = (int)(Hmax / Gap) + 1;
            ddS.QtyLabel = string.Format(LookupCachedString(26553072, typeof(LabelStrings), 8), ddS.Qty);
            // The third, middle stirrup spans the fifth of the clear width left between the two.
            GmMk = CloneDemir(ddA, 813, 831);
            GmMk.SizeB.Min = GmMk.SizeB.Max = B2;
            GmMk.LabelB = GetTextValue(ref GmMk.SizeB, 430, 468);
        }
        #endregion
        #region AddBoundary
        /// <summary>
        /// Returns true only when there are at least two points and a bar to draw. Otherwise it
        /// draws nothing and leaves LastId as it was.
        /// </summary>
        private bool AddBoundary(
          Point2dCollection PntCol
          , CDemir dDem
          , string Sign
          , bool isDirectory
          , bool isOlam = true)
        {
            if (PntCol.Count > 1)
            {
                if (dDem != null)
                {
                    ObjectId idKsit = AddPolyline(dDem, PntCol, Sign
                        , axisSettings.Scale, GetProjectFlag(ProjectGlobals.CurrentProject, 406, 'Ƙ')
                        , isDirectory, StructuralRole.NotDefined, isOlam, 506, 388); axisSettings.LastId = idKsit;
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region AssignEtrLinks
        private bool AssignEtrLinks(string Part, CDemir dd, bool IsLeftSee, bool is3, bool isOlam = true)
        {
            DimStyleSourceA finder = new DimStyleSourceA();
            finder.ExpectedName = Part;
            int etrInd = sections.FindIndex(finder.MatchesKesitKirisName);
            // If no section name matches but exactly one section exists, that section is used.
            if (etrInd < 0 && sections.Count == 1)
            {
                etrInd = 0;
            }
            if (etrInd < 0)
            {
                return false;
            }
            LANTAVO.Main.DemirTipi dt = dd.DTip;
            switch (dt)
            {
                case LANTAVO.Main.DemirTipi.Govde:
                    sections[etrInd].GovRows = dd.govRows;
                    break;
                case LANTAVO.Main.DemirTipi.Etriye:
                    {
                        // is3 is checked first, so IsLeftSee has no effect when is3 is set.
                        if (is3)
                        {
                            sections[etrInd].Etr3Id = dd.Id;
                        }
                        else
                        {
                            if (!IsLeftSee)
                            {
                                sections[etrInd].Etr1Id = dd.Id;
                            }
                            else
                            {
                                sections[etrInd].Etr2Id = dd.Id;
                            }
                        }
                        break;
                    }
                // For this bar type, isOlam chooses between the vertical and horizontal id slots.
                case LANTAVO.Main.DemirTipi.Ciroz:
                    if (isOlam)
                    {
                        sections[etrInd].CirVId = dd.Id;
                    }
                    else
                    {
                        sections[etrInd].CirHId = dd.Id;
                    }
                    break;
                // Other bar types report success without changing the section or saving XData.
                default:
                    return true;
            }
            // Persists the updated section so the stored ids and rows stay attached to the section
            // object in the drawing.
            fCopyMainAxis.SaveXData(sections[etrInd], sections[etrInd].Id, cmdKiris.DecodeString(null, 'Â', 660539810, 4), 969, 'ΐ');
            return true;
        }
        #endregion
        #region ComputeLength
        private double ComputeLength(CKiris dd)
        {
            double TH = 0;
            // Without use2h4Lc, the stored Lc is returned unchanged.
            if (!dd.use2h4Lc)
            {
                return dd.Lc;
            }
            // The zone is twice the height less 5 scaled units, and it is then rounded up to a
            // whole number of stirrup spacings.
            TH = (2 * dd.h) - (5 * 
                axisSettings.Scale);
            int cnt = (int)(TH / axisSettings.Scale);
            int step = (int)(dd.EtrAra1 / axisSettings.Scale);
            int Blc = cnt / step;
            // Any remainder adds one more spacing. Example: h=500, Scale=10, EtrAra1=100 gives
            // TH=950, cnt=95, step=10, so 9 spacings plus 1 for the remainder of 5, returning
            // 1000.
            Blc += cnt % step > 0 ? 1 : 0;
            return dd.EtrAra1 * Blc;
        }
        #endregion
    }
}
