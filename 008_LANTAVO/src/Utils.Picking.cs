/*
 * Handles the interactive selection steps of the rebar commands: it prompts the user in the
 * AutoCAD editor for Donati, Balon, polyline or line entities, or for a label-type keyword, and
 * reports each outcome as a bool with the result in a ref or out parameter. Picked Donati and
 * Balon objects are converted to a CDemir through dmrFromDonati or dmrFromBalon. Some entry points
 * first test provider bit masks against arxProviderCode and dayProviderCode. The label-type prompt
 * also writes the chosen type back to ProjectGlobals.CurrentProject and stores project data in the
 * active database's dictionary.
 */
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Microsoft.Win32;
using LANTAVO;
using LANTAVO.Main;
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using Braviro.Rebar;
using Braviro.Acad;
using App.Icons;

public partial class Utils
{
    /// <summary>
    /// Writes value under name in a current-user registry subkey opened for writing. It returns
    /// false only when that subkey cannot be opened; if SetValue throws, the error text goes to the
    /// command line and the method still returns true.
    /// </summary>
    internal static bool ReadRegistryEntry(string name, object value)
    {
        Editor editor = Acad.DocumentManager.MdiActiveDocument.Editor;
        // OpenSubKey with writable true returns null when the subkey does not exist, and nothing
        // here creates it.
        RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(TableTemplate.DecodeString(963051766, null, 5), true);
        if (registryKey == null)
        {
            editor.WriteMessage(TableTemplate.DecodeString(963051734, null, 8));
            Registry.CurrentUser.Close();
            return false;
        }

        try
        {
            registryKey.SetValue(name, value);
        }

        catch (System.Exception ex)
        {
            editor.WriteMessage(RebarNative.DecodeString(7, 2, 312221579, 21));
            editor.WriteMessage(EtikTip.DecodeString(6L, 6, 1548110210, typeof(Utils.LayerDescMatcher)));
            editor.WriteMessage(ex.Message);
        }
        return true;
    }

    /// <summary>
    /// Both provider results must contain every bit of their expected code. For example, with a
    /// code of 0b0110, a provider value of 0b0111 passes because the AND gives 0b0110, but 0b0100
    /// fails.
    /// </summary>
    internal static bool CheckLicenseState()
    {
        if ((GetArxProv(23768u, 41890u) & arxProviderCode) != arxProviderCode)
            return false;

        return (GetNetProv() & dayProviderCode) == dayProviderCode;
    }

    /// <summary>
    /// Returns false only when the pick is cancelled or a conversion fails. If the picked class
    /// matches neither test, it returns true and leaves DEmir unchanged.
    /// </summary>
    internal static bool TryGetDemir(ref CDemir DEmir)
    {
        ObjectId ID = ObjectId.Null;
        if (!PickEntity(ref ID))
            return false;

        // The Balon test uses the managed class name through StringMatches, while the Donati test
        // compares the DXF name exactly.
        if (dpTextStyle.StringMatches(ID.ObjectClass.Name, StringTables.DecodeString(1776711138, '½', 3, null), 'Ò', '\u0091'))
            return dmrFromBalon(ID, ref DEmir);

        if (ID.ObjectClass.DxfName == StringTables.DecodeString(1776711149, 'Ü', 3, null))
            return dmrFromDonati(ID, ref DEmir);

        return true;
    }

    /// <summary>
    /// Lets the user pick one Donati or Balon entity, including one on a locked layer, and returns
    /// its ObjectId through Id only when the prompt ends with OK.
    /// </summary>
    internal static bool PickEntity(ref ObjectId Id)
    {
        PromptEntityOptions op = new PromptEntityOptions(EtikTip.DecodeString(4L, 0, 1548110208, typeof(Utils.AxisFilter)));
        op.AllowObjectOnLockedLayer = true;
        op.SetRejectMessage(StringTables.DecodeString(1776710801, 'V', 8, null));
        // With exactMatch set to true, only these exact types are accepted and classes derived
        // from them are rejected.
        op.AddAllowedClass(typeof(Donati), true);
        op.AddAllowedClass(typeof(Balon), true);

        PromptEntityResult promptResult = Acad.DocumentManager.MdiActiveDocument.Editor.GetEntity(op);
        if (promptResult.Status != PromptStatus.OK)
            return false;

        Id = promptResult.ObjectId;
        return true;
    }

    /// <summary>
    /// Same prompt flow as PickEntity, but the accepted types are Donati, Polyline and Line, so
    /// callers must check which kind of entity came back.
    /// </summary>
    internal static bool PickEntityOfTypes(ref ObjectId Id)
    {
        PromptEntityOptions op = new PromptEntityOptions(RebarNative.DecodeString(6, 6, 312221607, 5));
        op.AllowObjectOnLockedLayer = true;
        op.SetRejectMessage(EtikTip.DecodeString(5L, 1, 1548109911, typeof(BalloonPlacementJig)));
        op.AddAllowedClass(typeof(Donati), true);
        op.AddAllowedClass(typeof(Polyline), true);
        op.AddAllowedClass(typeof(Line), true);

        PromptEntityResult promptResult = Acad.DocumentManager.MdiActiveDocument.Editor.GetEntity(op);
        if (promptResult.Status != PromptStatus.OK)
            return false;

        Id = promptResult.ObjectId;
        return true;
    }

    /// <summary>
    /// Entities on locked layers are refused here because AllowObjectOnLockedLayer keeps its
    /// default value.
    /// </summary>
    internal static bool PickPointAndDonati(ref Point3d Pt, ref CDemir DEmir)
    {
        Editor editor = Acad.DocumentManager.MdiActiveDocument.Editor;
        PromptEntityOptions promptEntityOptions = new PromptEntityOptions(StringTables.DecodeString(1776710823, 'I', 8, null));
        promptEntityOptions.SetRejectMessage(StringTables.DecodeString(1776711493, 'Ç', 1, null));
        promptEntityOptions.AddAllowedClass(typeof(Donati), true);

        PromptEntityResult promptEntityResult = editor.GetEntity(promptEntityOptions);
        if (promptEntityResult.Status != PromptStatus.OK)
            return false;

        // Pt is assigned before the conversion, so it already holds the pick point even when the
        // method returns false.
        Pt = promptEntityResult.PickedPoint;
        if (dmrFromDonati(promptEntityResult.ObjectId, ref DEmir))
            return true;

        return false;
    }

    /// <summary>
    /// Id is cleared at the start and again on failure, so a caller that gets false always sees
    /// ObjectId.Null.
    /// </summary>
    internal static bool TrySelectDonati(ref ObjectId Id, ref CDemir DEmir)
    {
        Id = ObjectId.Null;
        if (EtikTip.TryPickObject(StringTables.DecodeString(1776710825, '\u0007', 6, null), typeof(Donati), ref Id, 329, 294) && dmrFromDonati(Id, ref DEmir))
            return true;

        Id = ObjectId.Null;

        return false;
    }

    /// <summary>
    /// Donatı seçimi
    /// </summary>
    /// <param name="Pmt">Mesaj</param>
    /// <param name="Id">Donatının object id</param>
    /// <returns>Bulunca True Bulamayınca False döner</returns>
    public static bool selDonati(string Pmt, ref ObjectId Id)
    {
        // Uses the same ARX provider mask test as the first half of CheckLicenseState. When that
        // test fails, no prompt is shown and Id is left untouched.
        if ((GetArxProv(23768u, 41890u) & arxProviderCode) != arxProviderCode)
            return false;

        return EtikTip.TryPickObject(Pmt, typeof(Donati), ref Id, 699, 724);
    }

    /// <summary>
    /// Donatı seçimi
    /// </summary>
    /// <param name="Pmt">Bilgi Mesajı</param>
    /// <param name="Dmr">Donatı</param>
    /// <returns>Bulunca True Bulamayınca False döner</returns>
    public static bool selDonati(string Pmt, ref CDemir Dmr)
    {
        ObjectId Id = default(ObjectId);
        if (!EtikTip.TryPickObject(Pmt, typeof(Donati), ref Id, 830, 849))
            return false;

        if (dmrFromDonati(Id, ref Dmr))
        {
            // The conversion does not set the id, so it is copied onto Dmr here so callers can
            // reopen the entity later.
            Dmr.Id = Id;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Etiket tipini getirir
    /// </summary>
    public static bool getLblType(string Pmt, out EtiketTipi Tip)
    {
        // Offers six keyword choices and maps the answer to an EtiketTipi. The last choice opens a
        // dialog. Only on success is the choice saved to the current project and its database
        // dictionary.
        Editor editor = Acad.DocumentManager.MdiActiveDocument.Editor;
        PromptKeywordOptions op = new PromptKeywordOptions(Pmt);
        // Tip is set first so the out parameter has a value on every early false return.
        Tip = 0;
        // The first five keywords take their display text from LocalizedLabels.METBAL entries 0 to
        // 4, in the same order as the five matches below.
        MarkerNames.AddKeywordPair(
            op.Keywords,
            TableTemplate.DecodeString(963051793, null, 2),
            LocalizedLabels.METBAL[0],
            'Ć', 'ğ'
        );
        MarkerNames.AddKeywordPair(
            op.Keywords,
            StringTables.DecodeString(1776711532, 'ö', 0, null),
            LocalizedLabels.METBAL[1],
            'Ɍ', 'ɕ'
        );
        MarkerNames.AddKeywordPair(
            op.Keywords,
            TableTemplate.DecodeString(963053419, null, 1),
            LocalizedLabels.METBAL[2],
            'Ϥ', 'Ͻ'
        );
        MarkerNames.AddKeywordPair(
            op.Keywords,
            RebarNative.DecodeString(13, 2, 312221521, 12),
            LocalizedLabels.METBAL[3],
            'Ǒ', 'ǈ'
        );
        MarkerNames.AddKeywordPair(
            op.Keywords,
            EtikTip.DecodeString(13L, 6, 1548109851, typeof(PositionFinderForm.QuantityRepeatFilter)),
            LocalizedLabels.METBAL[4],
            'R', 'K'
        );
        MarkerNames.AddKeywordPair(
            op.Keywords,
            StringTables.DecodeString(1776711447, 'M', 7, null),
            EtikTip.DecodeString(5L, 7, 1548109854, typeof(FormulaType)),
            'ȴ', 'ȭ'
        );
        // With AllowNone false, pressing Enter without a keyword does not end the prompt with OK.
        op.AllowNone = false;

        PromptResult promptResult = editor.GetKeywords(op);
        if (promptResult.Status != PromptStatus.OK)
            return false;

        // The five fixed types are tested with StringMatches, but the dialog keyword is compared
        // with plain string equality. Any other string makes the method return false without
        // changing the project.
        string tmpVal = promptResult.StringResult;
        if (dpTextStyle.StringMatches(tmpVal, TableTemplate.DecodeString(963051792, null, 3), 'į', 'Ŭ'))
        {
            Tip = EtiketTipi.Normal;
        }

        else if (dpTextStyle.StringMatches(tmpVal, StringTables.DecodeString(1776711534, 'k', 2, null), 'ϥ', 'Φ'))
        {
            Tip = EtiketTipi.Gorunus;
        }

        else if (dpTextStyle.StringMatches(tmpVal, TableTemplate.DecodeString(963053422, null, 4), 'σ', '\u0380'))
        {
            Tip = EtiketTipi.EtrGorunus;
        }

        else if (dpTextStyle.StringMatches(tmpVal, RebarNative.DecodeString(16, 8, 312221531, 25), '\u0012', 'Q'))
        {
            Tip = EtiketTipi.Balon;
        }

        else if (dpTextStyle.StringMatches(tmpVal, EtikTip.DecodeString(13L, 1, 1548109852, typeof(EnglishLabels)), 'Ά', 'υ'))
        {
            Tip = EtiketTipi.EtrKesit;
        }

        else if (tmpVal == StringTables.DecodeString(1776711443, '>', 3, null))
        {
            // The dialog opens with the project's current label type, and cancelling it returns
            // false while Tip is still 0.
            EtikTip etikTip = new EtikTip();
            etikTip.LblType = ProjectGlobals.CurrentProject.EtkType;
            if (Acad.ShowModalDialog(etikTip) != System.Windows.Forms.DialogResult.OK)
                return false;

            Tip = etikTip.LblType;
        }

        else
        {
            return false;
        }

        // The new type is kept on the in-memory project first and then written to the database
        // dictionary by setDicData together with LastDrawingVersion.
        ProjectGlobals.CurrentProject.EtkType = Tip;
        ProjectGlobals.CurrentProject.LastDrawingVersion = TableTemplate.DecodeString(963053423, null, 1);
        ((Braviro.Acad.XdBase)ProjectGlobals.CurrentProject).setDicData(Braviro.Acad.Dbase.Database, RebarNative.DecodeString(30, 2, 312221273, 16), EtikTip.DecodeString(11L, 8, 1548110439, typeof(Utils.AksNameMatcher)));
        return true;
    }
}
