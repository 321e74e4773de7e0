#pragma warning disable 1591


#if ARX16
using c_int = System.Int16;
#else
using c_int = System.Int32;
#endif

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using acApp = Autodesk.AutoCAD.ApplicationServices;
using acDb = Autodesk.AutoCAD.DatabaseServices;
using acGi = Autodesk.AutoCAD.GraphicsInterface;

using Autodesk.AutoCAD.Geometry;


public partial class Utils {

#region dll

#endregion

#region Text

    public static bool addTxt(string Txt, string Lay, string Style, double Ht,
        double Wf, double Rot, Point3d Pt, acDb.AttachmentPoint Ap) {

        acDb.DBText t = new acDb.DBText();

        t.Justify = Ap;
        t.Position = Pt;
        t.AlignmentPoint = Pt;
        t.Height = Ht;
        t.Layer = Lay;
        t.Rotation = Rot;
        t.TextString = Txt;
        t.WidthFactor = Wf;
        t.TextStyleId = Braviro.Acad.SymTbl.GetTextStyleId(Braviro.Acad.Dbase.Database,
            Style);

        Braviro.Acad.SymTbl.AddToCurrentSpaceAndClose(t, Braviro.Acad.Dbase.Database);

        return true;
    }

#endregion

#region Kesit Get

    static bool SetupSection(string Kiris, LANTAVO.Main.CDemir d) {
        acDb.ObjectId kcId = new acDb.ObjectId();

        if (!xdGetKesitId(Kiris, ref kcId)) {
            return false;
        }
        var blk = (LANTAVO.Main.CKesit)LANTAVO.Main.dpDimStyle.CreateXdFromEntity(kcId, "Braviro",
            LANTAVO.Main.dpTextStyle.GetAssemblyName('\u02C3', '\u0285'), 867, 865);
        if (blk is LANTAVO.Main.CKesit) {
        } else {
            return false;
        }
        switch (d.DTip) {
            case LANTAVO.Main.DemirTipi.Govde:
                blk.GovRows = d.govRows;
                break;
            default:
                break;
        }
        blk.XdSave2Entity(kcId, "CKesit");
        return true;
    }

    public static bool xdGetAksId(string Name, ref acDb.ObjectId Id) {

        acDb.ObjectIdCollection ids = new acDb.ObjectIdCollection();
        LANTAVO.Main.StringTables.SelectXdataEntities("TALUN", Name, false, ref ids, '\u0318', '\u030A');
        if (ids.Count <= 0) {
            return false;
        }

        Id = ids[0];

        return true;
    }

    public static bool xdGetKesitId(string Kiris, ref acDb.ObjectId Id) {

        acDb.ObjectId t;
        Braviro.Acad.XdBase kesit;

        acDb.ObjectIdCollection ids = new acDb.ObjectIdCollection();
        if (!LANTAVO.Main.PlineSeg.SelectXdataObjects(LANTAVO.Main.fChangeProp.GetWorkingDatabase('\u0329', 891),
                "*NMBR*", ref ids, 242, 'ï')) {
            return false;
        }

        foreach (acDb.ObjectId id in ids) {
            t = id;
            kesit = (LANTAVO.Main.CKesit)LANTAVO.Main.dpDimStyle.CreateXdFromEntity(id, "Braviro",
                LANTAVO.Main.dpTextStyle.GetAssemblyName('ǖ', 'Ɛ'), 244, 246);
            if ((kesit as LANTAVO.Main.CKesit) == null) {
                continue;
            }
            if (LANTAVO.Main.dpTextStyle.StringMatches(((LANTAVO.Main.CKesit)kesit).Kiris,
                    Kiris, 'ȩ', 'ɪ')) {
                Id = t;
                return true;
            } else {
                continue;
            }
        }

        return false;
    }

#endregion

#region Eval Gap

    /// <summary>
    /// Eval Gap
    /// </summary>
    static public bool evalGapText(string Val, ref LANTAVO.Main.SBoyut Dim) {

        if (Dim.Multiplier > 0) {
            if (LANTAVO.Main.dpTextStyle.StringMatches(Val,
                    App.Icons.RebarNative.DecodeString(27, 2, 312221387, 27), 'Ǵ', 'Ʒ')) {
                Dim.Min = Dim.Max = 0;
                return true;
            }
            if (Val.Length < 1) {
                return false;
            }
        }

        Val = LANTAVO.Main.ModifyEx.NormalizeString(Val, 891, '\u0322');
        if (LANTAVO.Main.dpTextStyle.StringMatches(Val, "es", '˱', 'ʵ')) {
            try {
                int si = LANTAVO.Main.BalonJig.IndexOfText(Val, "-", 640, '˶');
                Dim.Min = LANTAVO.Main.LayProp.ParseDouble(Val.Substring(0, si), 572, 'ȵ');
                Dim.Max = LANTAVO.Main.LayProp.ParseDouble(Val.Substring(si + 1), 875, '\u0362');
                return true;
            } catch {
                return false;
            }
        }
        if (LANTAVO.Main.dpTextStyle.StringMatches(Val, "dk", 'k', '/')) {
            try {
                int si = LANTAVO.Main.BalonJig.IndexOfText(Val, "/", 336, 'Ħ');
                Dim.Min = LANTAVO.Main.LayProp.ParseDouble(Val.Substring(0, si), 445, 'ƴ');
                Dim.Max = LANTAVO.Main.LayProp.ParseDouble(Val.Substring(si + 1), 381, 'Ŵ');
                return true;
            } catch {
                return false;
            }
        }
        if (LANTAVO.Main.dpTextStyle.StringMatches(Val, "@", 'Ϥ', 'Π')) {
            try {
                int si = LANTAVO.Main.BalonJig.IndexOfText(Val, "@", 742, 'ʐ');
                Dim.Min = Convert.ToDouble(Val.Substring(0, si));
                Dim.Max = Convert.ToDouble(Val.Substring(si + 1));
                return true;
            } catch {
                return false;
            }
        }

        try {
            Dim.Min = Dim.Max = Convert.ToDouble(Val);
        } catch {
            if (Dim.Multiplier > 0) {
                return false;
            } else {
                return true;
            }
        }
        return true;
    }

    /// <summary>
    /// Eval Gap
    /// </summary>
    static public bool evalGapText(TextBox Edit, ref LANTAVO.Main.SBoyut Dim) {

        string val;
        bool ret = true;

        val = Edit.Text.Trim();

        if (Dim.Multiplier > 0) {
            if (LANTAVO.Main.dpTextStyle.StringMatches(val,
                    App.Icons.RebarNative.DecodeString(13, 1, 312221384, 25), 'ſ', 'ļ')) {
                Edit.Focus();
                return false;
            }
            if (val.Length < 1) {
                System.Windows.Forms.MessageBox.Show("Invalid Gap string.");
                Edit.SelectAll();
                Edit.Focus();
                return false;
            }
        }

        val = LANTAVO.Main.ModifyEx.NormalizeString(val, 324, 'ĝ');
        if (LANTAVO.Main.dpTextStyle.StringMatches(val, "es", 'ϱ', 'ε')) {
            try {
                int si = LANTAVO.Main.BalonJig.IndexOfText(val, "-", 492, 'ƚ');
                Dim.Min = LANTAVO.Main.LayProp.ParseDouble(val.Substring(0, si), 119, '~');
                Dim.Max = LANTAVO.Main.LayProp.ParseDouble(val.Substring(si + 1), 591, 'Ɇ');
            } catch {
                System.Windows.Forms.MessageBox.Show("Invalid Gap string.");
                Edit.SelectAll();
                Edit.Focus();
                ret = false;
            }
            return ret;
        }
        if (LANTAVO.Main.dpTextStyle.StringMatches(val, "@", 'Ɛ', 'ǔ')) {
            try {
                int si = LANTAVO.Main.BalonJig.IndexOfText(val, "@", 62, 'H');
                string g1 = val.Substring(0, si);
                string g2 = val.Substring(si + 1);
                Dim.Min = Convert.ToDouble(g1);
                Dim.Max = Convert.ToDouble(g2);
            } catch {
                System.Windows.Forms.MessageBox.Show("Invalid Gap string.");
                Edit.SelectAll();
                Edit.Focus();
                ret = false;
            }
            return ret;
        }

        try {
            Dim.Min = Dim.Max = Convert.ToDouble(val);
        } catch {
            if (Dim.Multiplier > 0) {
                System.Windows.Forms.MessageBox.Show("Invalid Dimension value.");
                Edit.SelectAll();
                Edit.Focus();
                ret = false;
            } else {
                ret = true;
            }
        }

        return ret;
    }

#endregion

}
