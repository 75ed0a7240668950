/*
 * Shows a registration dialog that checks a typed key against a code derived from the entered
 * email. On a match, it records registration under the current user's registry hive. The
 * string-taking constructor makes cancelling, a wrong key, or closing without a valid key end the
 * application, while the parameterless constructor lets those paths return to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using LorneVex;

namespace Agolfsystem {
    public class Register : Form {
        /// <summary>
        /// Set only by the string constructor, this makes cancel, a failed key and closing without
        /// a valid key exit the application.
        /// </summary>
        private bool exp;
        /// <summary>
        /// Set once a key matches, so a later close doesn't exit even when exp is true.
        /// </summary>
        private bool validKey;
        private IContainer components;
        private Label label1;
        private TextBox textBox4;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Label label6;
        private Label label5;
        private Panel panel5;
        private TextBox textBox5;
        private Button cancel;
        private Button ok;
        private Label label2;
        private Panel panel6;
        private Label label3;

        public Register() {
            InitializeComponent();
        }
        public Register(string s) {
            InitializeComponent();
            exp = true;
        }

        private void label1_Click(object sender, EventArgs e) {

        }

        private void cancel_Click(object sender, EventArgs e) {
            if (exp) Application.Exit();
        }

        private void ok_Click(object sender, EventArgs e) {
            // The expected key is the first 12 characters of the encrypted trimmed email, split
            // into four dash-separated groups of three; "ABCDEFGHIJKL" becomes "ABC-DEF-GHI-JKL",
            // 15 characters, matching textBox4's MaxLength. Substring throws if the result is
            // shorter than 12.
            String s = CryptorEngine.Encrypt(textBox5.Text.Trim(), true);
            String tmp = s.Substring(0, 12);
            StringBuilder sb= new StringBuilder();
            sb.Append(tmp.Substring(0, 3));
            sb.Append("-");
            sb.Append(tmp.Substring(3, 3));
            sb.Append("-");
            sb.Append(tmp.Substring(6, 3));
            sb.Append("-");
            sb.Append(tmp.Substring(9, 3));
            MessageBox.Show(textBox4.Text);
            // Case and surrounding spaces in the typed key are ignored.
            if (String.Compare(textBox4.Text.Trim(), sb.ToString(),true)==0) {
                MessageBox.Show("key correct");
                validKey = true;
               RegistryKey rk=Registry.CurrentUser.OpenSubKey("Software\\Ags\\SReg");rk = Registry.CurrentUser.CreateSubKey("Software\\Ags\\SReg");rk.SetValue("rKey", "reg");
            } else {
                MessageBox.Show("key incorrect");
                if (exp) Application.Exit();
            }
        }

        private void textBox5_TextChanged(object sender, EventArgs e) {

        }

        private void panel3_Paint(object sender, PaintEventArgs e) {

        }

        private void label3_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// This runs on every close, including after Ok or Cancel, which both carry a DialogResult.
        /// </summary>
        private void Register_FormClosing(object sender, FormClosingEventArgs e) {
            if (exp && !validKey) Application.Exit();
        }

        private void Register_Load(object sender, EventArgs e) {

        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            label1 = new Label();
            textBox4 = new TextBox();
            panel1 = new Panel();
            panel2 = new Panel();
            textBox5 = new TextBox();
            panel3 = new Panel();
            panel4 = new Panel();
            label6 = new Label();
            label5 = new Label();
            panel5 = new Panel();
            cancel = new Button();
            ok = new Button();
            label2 = new Label();
            panel6 = new Panel();
            label3 = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            panel5.SuspendLayout();
            panel6.SuspendLayout();
            this.SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.BorderStyle = BorderStyle.FixedSingle;
            label1.Location = new Point(2, 7);
            label1.Name = "label1";
            label1.Size = new Size(89, 15);
            label1.TabIndex = 0;
            label1.Text = "Registration Key:";
            label1.Click += new EventHandler(label1_Click);
            // textBox4
            textBox4.Location = new Point(0, 0);
            textBox4.MaxLength = 15;
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(307, 20);
            textBox4.TabIndex = 5;
            // panel1
            panel1.Controls.Add(textBox4);
            panel1.Location = new Point(154, 102);
            panel1.Name = "panel1";
            panel1.Size = new Size(310, 26);
            panel1.TabIndex = 9;
            // panel2
            panel2.Controls.Add(textBox5);
            panel2.Location = new Point(154, 56);
            panel2.Name = "panel2";
            panel2.Size = new Size(310, 30);
            panel2.TabIndex = 11;
            // textBox5
            textBox5.Location = new Point(0, 4);
            textBox5.Name = "textBox5";
            textBox5.Size = new Size(307, 20);
            textBox5.TabIndex = 1;
            textBox5.TextChanged += new EventHandler(textBox5_TextChanged);
            // panel3
            panel3.Controls.Add(panel4);
            panel3.Controls.Add(label1);
            panel3.Location = new Point(12, 102);
            panel3.Name = "panel3";
            panel3.Size = new Size(136, 26);
            panel3.TabIndex = 12;
            panel3.Paint += new PaintEventHandler(panel3_Paint);
            // panel4
            panel4.Controls.Add(label6);
            panel4.Location = new Point(0, -43);
            panel4.Name = "panel4";
            panel4.Size = new Size(136, 27);
            panel4.TabIndex = 13;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(2, 7);
            label6.Name = "label6";
            label6.Size = new Size(87, 13);
            label6.TabIndex = 2;
            label6.Text = "Registration Key:";
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(3, 10);
            label5.Name = "label5";
            label5.Size = new Size(89, 13);
            label5.TabIndex = 0;
            label5.Text = "Registered Email:";
            // panel5
            panel5.Controls.Add(label5);
            panel5.Location = new Point(12, 56);
            panel5.Name = "panel5";
            panel5.Size = new Size(136, 30);
            panel5.TabIndex = 13;
            // cancel
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(318, 180);
            cancel.Name = "cancel";
            cancel.Size = new Size(74, 27);
            cancel.TabIndex = 14;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            cancel.Click += new EventHandler(cancel_Click);
            // ok
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(403, 180);
            ok.Name = "ok";
            ok.Size = new Size(74, 27);
            ok.TabIndex = 15;
            ok.Text = "Ok";
            ok.UseVisualStyleBackColor = true;
            ok.Click += new EventHandler(ok_Click);
            // label2
            label2.AutoSize = true;
            label2.BorderStyle = BorderStyle.FixedSingle;
            label2.Location = new Point(154, 143);
            label2.Name = "label2";
            label2.Size = new Size(139, 15);
            label2.TabIndex = 14;
            label2.Text = "Example:   abc-def-123-456";
            // panel6
            panel6.Controls.Add(label3);
            panel6.Location = new Point(12, 1);
            panel6.Name = "panel6";
            panel6.Size = new Size(449, 49);
            panel6.TabIndex = 16;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(139, 18);
            label3.Name = "label3";
            label3.Size = new Size(188, 13);
            label3.TabIndex = 0;
            label3.Text = "Registration of this software is required";
            label3.Click += new EventHandler(label3_Click);
            // Register
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(489, 209);
            this.Controls.Add(panel6);
            this.Controls.Add(label2);
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.Controls.Add(panel5);
            this.Controls.Add(panel3);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Name = "Register";
            this.Text = "Register";
            this.Load += new EventHandler(Register_Load);
            this.FormClosing += new FormClosingEventHandler(Register_FormClosing);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
