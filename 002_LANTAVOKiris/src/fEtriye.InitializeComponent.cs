/*
 * Builds the Etriye dialog's controls in code, placing some on the form's own fields and the rest
 * on the shared BeamForm controls object, and wires their click, load and closing handlers.
 */
namespace LANTAVO.Kiris
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class fEtriye
    {
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            BeamPrompts.BeamForm c = this.controls;
            c.components = new System.ComponentModel.Container();
            c.secondLabel = NewLabel("secondLabel", "secondLabel", 12, 9);
            groupBox1 = new GroupBox { Name = "groupBox1", Text = "groupBox1", Location = new Point(12, 30), Size = new Size(300, 210) };
            label1 = NewLabel("label1", "label1", 10, 22);
            etrDia1TextBox = NewTextBox("etrDia1TextBox", 150, 19);
            unitLabel1 = NewLabel("unitLabel1", "unitLabel1", 10, 48);
            etrAra1TextBox = NewTextBox("etrAra1TextBox", 150, 45);
            c.firstLabel = NewLabel("firstLabel", "firstLabel", 10, 74);
            c.firstTextBox = NewTextBox("firstTextBox", 150, 71);
            c.thirdLabel = NewLabel("thirdLabel", "thirdLabel", 10, 100);
            c.thirdTextBox = NewTextBox("thirdTextBox", 150, 97);
            useEtr2MinCheckBox = new CheckBox { Name = "useEtr2MinCheckBox", Text = "useEtr2MinCheckBox", Location = new Point(10, 124), AutoSize = true };
            useEtr2MinCheckBox.Click += CbHes_Click;
            etrAra2MinTextBox = NewTextBox("etrAra2MinTextBox", 150, 123);
            unitLabel2 = NewLabel("unitLabel2", "unitLabel2", 10, 152);
            lengthLabel = NewLabel("lengthLabel", "lengthLabel", 150, 152);
            c.firstGroupBox = new GroupBox { Name = "firstGroupBox", Location = new Point(10, 170), Size = new Size(280, 34) };
            c.firstRadioButton = new RadioButton { Name = "firstRadioButton", Text = "firstRadioButton", Location = new Point(6, 10), AutoSize = true };
            c.firstRadioButton.Click += Rb2h_Click;
            c.secondRadioButton = new RadioButton { Name = "secondRadioButton", Text = "secondRadioButton", Location = new Point(60, 10), AutoSize = true };
            c.secondRadioButton.Click += RbLc_Click;
            lcTextBox = NewTextBox("lcTextBox", 140, 8);
            c.firstGroupBox.Controls.AddRange(new Control[] { c.firstRadioButton, c.secondRadioButton, lcTextBox });
            groupBox1.Controls.AddRange(new Control[] { label1, etrDia1TextBox, unitLabel1, etrAra1TextBox, c.firstLabel, c.firstTextBox, c.thirdLabel, c.thirdTextBox, useEtr2MinCheckBox, etrAra2MinTextBox, unitLabel2, lengthLabel, c.firstGroupBox });

            groupBox2 = new GroupBox { Name = "groupBox2", Text = "groupBox2", Location = new Point(320, 30), Size = new Size(300, 210) };
            c.fifthLabel = NewLabel("fifthLabel", "fifthLabel", 10, 22);
            c.secondTextBox = NewTextBox("secondTextBox", 170, 19);
            label2 = NewLabel("label2", "label2", 10, 48);
            dblEtrMidTextBox = NewTextBox("dblEtrMidTextBox", 170, 45);
            unitLabel3 = NewLabel("unitLabel3", "unitLabel3", 10, 74);
            trpEtrWdTextBox = NewTextBox("trpEtrWdTextBox", 170, 71);
            c.fourthLabel = NewLabel("fourthLabel", "fourthLabel", 10, 100);
            c.fourthTextBox = NewTextBox("fourthTextBox", 170, 97);
            useCirVCheckBox = new CheckBox { Name = "useCirVCheckBox", Text = "useCirVCheckBox", Location = new Point(10, 126), AutoSize = true };
            useCirHCheckBox = new CheckBox { Name = "useCirHCheckBox", Text = "useCirHCheckBox", Location = new Point(150, 126), AutoSize = true };
            groupBox2.Controls.AddRange(new Control[] { c.fifthLabel, c.secondTextBox, label2, dblEtrMidTextBox, unitLabel3, trpEtrWdTextBox, c.fourthLabel, c.fourthTextBox, useCirVCheckBox, useCirHCheckBox });

            pictureBox1 = new PictureBox { Name = "pictureBox1", Location = new Point(12, 246), Size = new Size(200, 40), SizeMode = PictureBoxSizeMode.Zoom };
            c.optionCheckBox = new CheckBox { Name = "optionCheckBox", Text = "optionCheckBox", Location = new Point(230, 250), AutoSize = true };
            c.optionCheckBox.Click += allRadio_Click;
            label3 = NewLabel("label3", "label3", 12, 292);
            label4 = NewLabel("label4", "label4", 320, 292);
            c.confirmButton = new Button { Name = "confirmButton", Text = "confirmButton", Location = new Point(440, 290), Size = new Size(85, 23) };
            c.confirmButton.Click += Tm_Click;
            // OK closes only after Tm_Click has checked the values (Mono would close for a
            // DialogResult button before its click handlers run).
            c.confirmButton.Click += (s, e) => { if (cancelClose) cancelClose = false; else DialogResult = DialogResult.OK; };
            button1 = new Button { Name = "button1", Text = "button1", DialogResult = DialogResult.Cancel, Location = new Point(535, 290), Size = new Size(85, 23) };

            Name = "fEtriye";
            Text = "Etriye";
            ClientSize = new Size(632, 322);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AcceptButton = c.confirmButton;
            CancelButton = button1;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { c.secondLabel, groupBox1, groupBox2, pictureBox1, c.optionCheckBox, label3, label4, c.confirmButton, button1 });
            Load += Form_Load;
            FormClosing += Form_Closing;
        }
        #endregion

        static Label NewLabel(string name, string text, int x, int y)
        {
            return new Label { Name = name, Text = text, Location = new Point(x, y), AutoSize = true };
        }

        static TextBox NewTextBox(string name, int x, int y)
        {
            return new TextBox { Name = name, Location = new Point(x, y), Size = new Size(70, 20) };
        }
    }
}
