namespace LANTAVO.Kiris
{
    using System.Windows.Forms;
    using LANTAVO.Main;

    public partial class fEtriye : Form
    {
        /// <summary>
        /// Working copy of the beam's stirrup settings; the dialog edits this, and Form_Closing
        /// copies it back to the beam after a validated OK.
        /// </summary>
        private CKiris kiris;
        /// <summary>
        /// Set when OK fails validation so the next Form_Closing cancels once, then resets.
        /// </summary>
        private bool cancelClose;
        public bool ALL;
        private TextBox etrAra1TextBox;
        private Label unitLabel1;
        private Label unitLabel2;
        private TextBox lcTextBox;
        private TextBox etrDia1TextBox;
        private Label label1;
        private GroupBox groupBox1;
        private Label lengthLabel;
        private Label unitLabel3;
        private TextBox etrAra2MinTextBox;
        private CheckBox useEtr2MinCheckBox;
        private Label label2;
        private Button button1;
        private PictureBox pictureBox1;
        private CheckBox useCirVCheckBox;
        private CheckBox useCirHCheckBox;
        private Label label3;
        private TextBox trpEtrWdTextBox;
        private GroupBox groupBox2;
        private TextBox dblEtrMidTextBox;
        private Label label4;
        private BeamPrompts.BeamForm controls;
    }
}
