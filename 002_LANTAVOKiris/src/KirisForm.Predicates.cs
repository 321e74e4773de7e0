/*
 * Filter predicates for the form: one keeps CKiris items whose Name equals NameFilter, and three
 * keep CAks items whose MainAxis equals axisSettings.MainAxis.
 */
using System.Windows.Forms;
using LANTAVO.Main;
using acamdg = Autodesk.AutoCAD.ApplicationServices;
using adb = Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        private bool IsNameMatch(CKiris b)
        {
            // NameFilter is read on each call, so changing it changes later matches.
            return b.Name == NameFilter;
        }

        private bool MatchesMainAxis(CAks b)
        {
            // axisSettings is also read at call time rather than captured.
            return b.MainAxis == axisSettings.MainAxis;
        }

        private bool MatchesMainAxisAlt(CAks b)
        {
            return b.MainAxis == axisSettings.MainAxis;
        }

        private bool MatchesMainAxisOther(CAks b)
        {
            return b.MainAxis == axisSettings.MainAxis;
        }
    }
}
