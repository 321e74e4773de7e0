// The balloon module's own settings (the Balon.dbx/Balon.arx calls setSignBalon and
// BalSetRevision), kept on the native side like each balloon's data.
namespace Braviro.Rebar
{
    public partial class Balon
    {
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
