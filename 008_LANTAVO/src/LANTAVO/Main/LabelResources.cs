/*
 * Supplies the label texts that ResourceBase declares. Each override looks its text up again on
 * every read, and nothing is stored in this class. Single strings come from Langs.Lang.T, keyed
 * either by a Langs.TR member or by a literal key string. String arrays are passed through from
 * LocalizedLabels.
 */
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using Braviro.Rebar;

namespace LANTAVO.Main
{
    // GLOBALS -----------------------------------------
    // GLOBALS -----------------------------------------
    // GLOBALS -----------------------------------------
    public class LabelResources : ResourceBase
    {
        /// <summary>
        /// List-valued labels come from LocalizedLabels rather than from Lang.T.
        /// </summary>
        public override string[] METBAL { get { return LocalizedLabels.METBAL; } }
        public override string[] METTABLOS { get { return LocalizedLabels.METTABLOS; } }
        public override string[] METLANG { get { return LocalizedLabels.METLANG; } }
        
        public override string[] UNTNAMES { get { return LocalizedLabels.UNTNAMES; } }
        public override string[] UNTSHORT { get { return LocalizedLabels.UNTSHORT; } }

        /// <summary>
        /// Keys given as Langs.TR members and keys given as literal strings, such as the one for
        /// RNDRAD, go to the same Lang.T call.
        /// </summary>
        public override string PASPAY { get { return Langs.Lang.T(Langs.TR.T_PASPAY); } }
        public override string TAMBOY { get { return Langs.Lang.T(Langs.TR.T_TAMBOY); } }
        public override string RNDRAD { get { return Langs.Lang.T("T_RNDRAD"); } }
        public override string MINGON { get { return Langs.Lang.T(Langs.TR.T_MINGON); } }
        /// <summary>
        /// DisplayName reads the key T_nTR, whose name does not follow the property name.
        /// </summary>
        public override string DisplayName { get { return Langs.Lang.T("T_nTR"); } }
        public override string LBTEXT { get { return Langs.Lang.T("T_LBTEXT"); } }
        public override string[] PROPNAMES { get { return LocalizedLabels.PROPNAMES; } }
        public override string[] OBJPROPS { get { return LocalizedLabels.OBJPROPS; } }

        // CetDonFrm ---------------------------
        public override string RSTDONATI { get { return Langs.Lang.T("T_RSTDONATI"); } }
        /// <summary>
        /// These three getters read keys named differently from their properties (T_RSTLBLTEXTS,
        /// T_RSTLENGTHS and DIA), so the key decides the text.
        /// </summary>
        public override string RSTLBLPOS { get { return Langs.Lang.T(Langs.TR.T_RSTLBLTEXTS); } }
        public override string RSTLENPOS { get { return Langs.Lang.T(Langs.TR.T_RSTLENGTHS); } }
        public override string RSTISMPOS { get { return Langs.Lang.T(Langs.TR.DIA); } }
        public override string ALGLBLPOS { get { return Langs.Lang.T(Langs.TR.T_ALIGNLBL); } }
        public override string RSTBKMPOS { get { return Langs.Lang.T("T_RSTBKMPOS"); } }


        public override string INSERT { get { return Langs.Lang.T(Langs.TR.T_INSERT); } }
        public override string CHANGE { get { return Langs.Lang.T(Langs.TR.T_CHANGE); } }

        public override string BALSCLD { get { return Langs.Lang.T(Langs.TR.T_BALSCLD); } }
        public override string STILDWG { get { return Langs.Lang.T(Langs.TR.STILDWG); } }
        public override string UNTLBL { get { return Langs.Lang.T("T_UNTLBL"); } }
        /// <summary>
        /// Returns whatever LocalizedLabels.KOLBIR yields, and this getter makes no copy of it.
        /// </summary>
        public override string[] KOLBIR { get { return LocalizedLabels.KOLBIR; } }
        public override string SELREP { get { return Langs.Lang.T("T_SELREP"); } }




    }
}
