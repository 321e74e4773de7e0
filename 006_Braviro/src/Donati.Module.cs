// The entity module's own settings (the TRebarDBX.dbx/TRebarARX.arx calls setCMF, setSign and
// DntSetRevision), kept on the native side like each bar's data.
namespace Braviro.Rebar
{
    public partial class Donati
    {
        /// <summary>
        /// The module registers TRebar under the class and DXF name the product knows it by. That
        /// name is one of the product's hidden strings (StringTables key 1776711150 in 008), so
        /// here it is that string's stand-in token.
        /// </summary>
        static Donati() { Autodesk.AutoCAD.Runtime.RXClass.Register(typeof(Donati), "$1776711150", "$1776711150"); }

        /// <summary>The unit factor (Cmf) that new bars take.</summary>
        public static void SetNewCmf(double cmf) { Module1.NewCmf = cmf; }

        /// <summary>The diameter sign format the bars' labels use.</summary>
        public static int Sign { get { return Module1.Sign; } set { Module1.Sign = value; } }

        /// <summary>The revision (number, date, note) that new bars take.</summary>
        public static void SetNewRevision(uint revNo, long revDate, string revNote)
        {
            Module1.NewRevNo = revNo;
            Module1.NewRevDate = revDate;
            Module1.NewRevNote = revNote ?? "";
        }
    }
}
