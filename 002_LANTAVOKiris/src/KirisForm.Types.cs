using System.Windows.Forms;

namespace LANTAVO.Kiris
{
    public partial class KirisForm : Form
    {
        /// <summary>How BuildSectionOutline ended a bar's left end.</summary>
        private enum SectionOutcome { Completed, Stepped, Continued, Level }
    }
}
