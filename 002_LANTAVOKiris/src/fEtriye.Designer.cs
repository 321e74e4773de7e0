using System;
using System.Windows.Forms;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
    using System;

    public partial class fEtriye
    {
        public CKiris CKIR
        {
            set
            {
                this.controls.beam = (value as CKiris);
                 this.kiris.EtrDia1 = this.controls.beam.EtrDia1 ;
                this.kiris.use2h4Lc = this.controls.beam.use2h4Lc ;
                this.kiris.Lc = this.controls.beam.Lc ;
                this.kiris.EtrAra1 = this.controls.beam.EtrAra1 ;
                this.kiris.EtrAra2 = this.controls.beam.EtrAra2 ;
                 this.kiris.UseEtr2Min = this.controls.beam.UseEtr2Min ;
                this.kiris.EtrAra2Min = this.controls.beam.EtrAra2Min ;
                 this.kiris.DblEtrType = this.controls.beam.DblEtrType ;
                this.kiris.DblEtrWd = this.controls.beam.DblEtrWd ;
                this.kiris.TrpEtrWd = this.controls.beam.TrpEtrWd ;
                this.kiris.DblEtrMid = this.controls.beam.DblEtrMid ;
                 this.kiris.EtrBos = this.controls.beam.EtrBos ;
                this.kiris.cirDia = this.controls.beam.cirDia ;
                this.kiris.cirHQty = this.controls.beam.cirHQty ;
                this.kiris.cirVQty = this.controls.beam.cirVQty ;
                this.kiris.useCirH = this.controls.beam.useCirH ;
                this.kiris.useCirV = this.controls.beam.useCirV ;
            }
        }

        public fEtriye()
        {
            this.controls = new BeamPrompts.BeamForm();
            this.kiris = new CKiris();
            InitializeComponent();
        }

        void loadScreenData()
        {
             this.etrDia1TextBox.Text = this.kiris.EtrDia1.ToString();
            this.controls.secondLabel.Text = $"{this.controls.beam.Name} - { this.controls.beam.b}x{ this.controls.beam.h}" ;
            if (this.kiris.use2h4Lc)
            {
                this.kiris.Lc = this.controls.beam.h * 2;
                this.controls.firstRadioButton.Checked = true ;
            }
            else
                this.controls.firstRadioButton.Checked = false ;

            this.lcTextBox.Text = this.kiris.Lc.ToString();
            this.etrAra1TextBox.Text = this.kiris.EtrAra1.ToString();
            this.controls.firstTextBox.Text = this.kiris.EtrAra2.ToString();
            this.controls.thirdTextBox.Text = this.kiris.EtrBos.ToString();
            this.useEtr2MinCheckBox.Checked = this.kiris.UseEtr2Min ;
            this.etrAra2MinTextBox.Text = this.kiris.EtrAra2Min.ToString();
            double da = this.controls.beam.L - 2 * this.controls.beam.h - this.controls.beam.S1BR - this.controls.beam.S2BL;
            string u = LocalizedLabels.UNTSHORT[(int)ProjectGlobals.CurrentProject.Units];
            this.lengthLabel.Text = string.Format("{0} {1}", da, u) ;
            this.controls.secondTextBox.Text = this.kiris.DblEtrWd.ToString();
            this.dblEtrMidTextBox.Text = this.kiris.DblEtrMid.ToString();
            this.trpEtrWdTextBox.Text = this.kiris.TrpEtrWd.ToString();
            this.controls.fourthTextBox.Text = this.kiris.cirDia.ToString();
            this.useCirVCheckBox.Checked = this.kiris.useCirV ;
            this.useCirHCheckBox.Checked = this.kiris.useCirH;
        }

        private void enableGetFromLc()
        {
            this.lcTextBox.Enabled = this.controls.secondRadioButton.Checked ;
        }

        bool checkScreenData()
        {
            this.kiris.EtrDia1 = Braviro.Acad.XStr.getInt(this.etrDia1TextBox);
            if (this.kiris.EtrDia1 < 8)
            {
                MessageBox.Show("Etriye çapı geçersiz", "Etriye");
                this.etrDia1TextBox.SelectAll();
                this.etrDia1TextBox.Focus();
                return false;
            }

            this.kiris.cirDia = Braviro.Acad.XStr.getInt(this.controls.fourthTextBox);
            if (this.kiris.cirDia < 8)
            {
                MessageBox.Show("Çiroz çapı geçersiz", "Etriye");
                this.controls.fourthTextBox.SelectAll();
                this.controls.fourthTextBox.Focus();
                return false;
            }

            if (this.controls.secondRadioButton.Checked)
            {
                this.kiris.Lc = Braviro.Acad.XStr.getReal(this.lcTextBox);
                if (this.kiris.Lc < 0)
                {
                    MessageBox.Show("Sıklaştırma boyu geçersiz", "Etriye");
                    this.lcTextBox.SelectAll();
                    this.lcTextBox.Focus();
                    return false;
                }
                this.kiris.use2h4Lc = false;
            }
            else
            {
                this.kiris.use2h4Lc = true;
                this.kiris.Lc = this.controls.beam.h * 2;
            }

            this.kiris.UseEtr2Min = this.useEtr2MinCheckBox.Checked;
            this.kiris.EtrAra2Min = Braviro.Acad.XStr.getReal(this.etrAra2MinTextBox);
            if (this.kiris.EtrAra2Min < 0)
            {
                MessageBox.Show("Minimum ikinci aralık geçersiz", "Etriye");
                this.etrAra2MinTextBox.SelectAll();
                this.etrAra2MinTextBox.Focus();
                return false;
            }

            this.kiris.EtrAra1 = Braviro.Acad.XStr.getReal(this.etrAra1TextBox);
            if (this.kiris.EtrAra1 * LANTAVO.Main.ProjectGlobals.CurrentProject.UF < 0.05)
            {
                MessageBox.Show("Etriye birinci aralığı geçersiz", "Etriye");
                this.etrAra1TextBox.SelectAll();
                this.etrAra1TextBox.Focus();
                return false;
            }

            this.kiris.EtrBos = Braviro.Acad.XStr.getReal(this.controls.thirdTextBox);
            if (this.kiris.EtrBos < 0)
            {
                MessageBox.Show("Etriye boşluğu geçersiz", "Etriye");
                this.controls.thirdTextBox.SelectAll();
                this.controls.thirdTextBox.Focus();
                return false;
            }

            this.kiris.EtrAra2 = Braviro.Acad.XStr.getReal(this.controls.firstTextBox);
            if (this.kiris.EtrAra2 < this.kiris.EtrAra1)
            {
                MessageBox.Show("Etriye ikinci aralık birinciden küçük olamaz", "Etriye");
                this.controls.firstTextBox.SelectAll();
                this.controls.firstTextBox.Focus();
                return false ; 
            }

            this.kiris.DblEtrWd = Braviro.Acad.XStr.getReal(this.controls.secondTextBox);
            if (this.kiris.DblEtrWd < 0)
            {
                MessageBox.Show("Çift etriye genişliği geçersiz", "Etriye");
                this.controls.secondTextBox.SelectAll();
                this.controls.secondTextBox.Focus();
                return false;
            }

            this.kiris.DblEtrMid = Braviro.Acad.XStr.getReal(this.dblEtrMidTextBox);
            this.kiris.TrpEtrWd = Braviro.Acad.XStr.getReal(this.trpEtrWdTextBox);
            if (this.kiris.TrpEtrWd < 0)
            {
                MessageBox.Show("Üçlü etriye genişliği geçersiz", "Etriye");
                this.trpEtrWdTextBox.SelectAll();
                this.trpEtrWdTextBox.Focus();
                return false;
            }

            this.kiris.useCirH = this.useCirHCheckBox.Checked;
            this.kiris.useCirV = this.useCirVCheckBox.Checked;
            this.ALL = this.controls.optionCheckBox.Checked;
            return true;
        }

        void refreshCounts()
        {
            string u = LocalizedLabels.UNTSHORT[(int)ProjectGlobals.CurrentProject.Units];
            this.controls.thirdLabel.Text = string.Format("{0} ({1})", this.controls.thirdLabel.Text, u);
            this.unitLabel2.Text = string.Format("{0} ({1})", this.unitLabel2.Text, u);
            this.unitLabel1.Text = string.Format("{0} ({1})", this.unitLabel1.Text, u);
            this.unitLabel3.Text = string.Format("{0} ({1})", this.unitLabel3.Text, u);
            this.controls.firstLabel.Text = string.Format("{0} ({1})", this.controls.firstLabel.Text, u);
            this.controls.fifthLabel.Text = string.Format("{0} ({1})", this.controls.fifthLabel.Text, u) ;
        }

        void Form_Load(Object sender, EventArgs e) 
        { 
			this.refreshCounts();
			this.loadScreenData();
            this.enableGetFromLc() ;
        } 

        void RbLc_Click(Object sender, EventArgs e) 
        { 
			this.enableGetFromLc() ;
        } 

        void allRadio_Click(Object sender, EventArgs e) 
        { 
			this.enableGetFromLc() ;
        } 

        void Tm_Click(Object sender, EventArgs e) 
        { 
            if (!this.checkScreenData())
                this.cancelClose = true;
        } 

        void Form_Closing(Object sender, FormClosingEventArgs e) 
        { 
            if (this.cancelClose)
            {
                this.cancelClose = false;
                e.Cancel = true;
                return;
            }
            // Only a validated OK hands the edited values to the beam.
            if (this.DialogResult != DialogResult.OK)
                return;
            this.controls.beam.EtrDia1 = this.kiris.EtrDia1 ;
            this.controls.beam.use2h4Lc = this.kiris.use2h4Lc ;
            this.controls.beam.Lc = this.kiris.Lc;
            this.controls.beam.EtrAra1 = this.kiris.EtrAra1;
            this.controls.beam.EtrBos = this.kiris.EtrBos ;
            this.controls.beam.EtrAra2 = this.kiris.EtrAra2 ;
            this.controls.beam.UseEtr2Min = this.kiris.UseEtr2Min ;
            this.controls.beam.EtrAra2Min = this.kiris.EtrAra2Min;
            this.controls.beam.DblEtrType = this.kiris.DblEtrType ;
            this.controls.beam.DblEtrWd = this.kiris.DblEtrWd ;
            this.controls.beam.TrpEtrWd = this.kiris.TrpEtrWd ;
            this.controls.beam.DblEtrMid = this.kiris.DblEtrMid;
            this.controls.beam.cirDia = this.kiris.cirDia ;
            this.controls.beam.cirHQty = this.kiris.cirHQty ;
            this.controls.beam.cirVQty = this.kiris.cirVQty ;
            this.controls.beam.useCirH = this.kiris.useCirH ;
            this.controls.beam.useCirV = this.kiris.useCirV ;
        } 

        void CbHes_Click(Object sender, EventArgs e) 
        { 
			this.enableGetFromLc() ;
        }

        void Rb2h_Click(Object sender, EventArgs e)
        {
            this.enableGetFromLc() ;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.controls.components != null)
                    this.controls.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
