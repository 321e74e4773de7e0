// The balloon module's own settings (the Balon.dbx/Balon.arx calls setSignBalon and
// BalSetRevision), kept on the native side like each balloon's data.
namespace Braviro.Rebar
{
    public partial class Balon
    {
        /// <summary>
        /// The module registers TBalon under the class and DXF name the product knows it by. That
        /// name is one of the product's hidden strings (StringTables key 1776711137 in 008), so
        /// here it is that string's stand-in token.
        /// </summary>
        static Balon() { Autodesk.AutoCAD.Runtime.RXClass.Register(typeof(Balon), "$1776711137", "$1776711137"); }

        /// <summary>The diameter sign format the balloons' labels use.</summary>
        public static int Sign { get { return Module1.Sign; } set { Module1.Sign = value; } }

        /// <summary>The revision (number, date, note) that new balloons take.</summary>
        public static void SetNewRevision(uint revNo, long revDate, string revNote)
        {
            Module1.NewRevNo = revNo;
            Module1.NewRevDate = revDate;
            Module1.NewRevNote = revNote ?? "";
        }
    }
}
