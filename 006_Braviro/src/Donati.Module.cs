// The entity module's own settings (the TRebarDBX.dbx/TRebarARX.arx calls setCMF, setSign and
// DntSetRevision), kept on the native side like each bar's data.
namespace Braviro.Rebar
{
    public partial class Donati
    {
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
