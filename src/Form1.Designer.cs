namespace FsQC
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbKg = new System.Windows.Forms.RadioButton();
            this.rbLbs = new System.Windows.Forms.RadioButton();
            this.chkThousend = new System.Windows.Forms.CheckBox();
            this.chkSystemDate = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFsfl = new System.Windows.Forms.TextBox();
            this.btnFsfl = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFsxcfg = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFsexe = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbKg);
            this.groupBox1.Controls.Add(this.rbLbs);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Payload weight";
            // 
            // rbKg
            // 
            this.rbKg.Checked = true;
            this.rbKg.Location = new System.Drawing.Point(10, 20);
            this.rbKg.Name = "rbKg";
            this.rbKg.Size = new System.Drawing.Size(80, 20);
            this.rbKg.TabIndex = 0;
            this.rbKg.TabStop = true;
            this.rbKg.Text = "Kg.";
            // 
            // rbLbs
            // 
            this.rbLbs.Location = new System.Drawing.Point(100, 20);
            this.rbLbs.Name = "rbLbs";
            this.rbLbs.Size = new System.Drawing.Size(80, 20);
            this.rbLbs.TabIndex = 1;
            this.rbLbs.Text = "Lbs.";
            // 
            // chkThousend
            // 
            this.chkThousend.Checked = true;
            this.chkThousend.Location = new System.Drawing.Point(12, 72);
            this.chkThousend.Name = "chkThousend";
            this.chkThousend.Size = new System.Drawing.Size(400, 20);
            this.chkThousend.TabIndex = 1;
            this.chkThousend.Text = "Group thousands in numbers";
            // 
            // chkSystemDate
            // 
            this.chkSystemDate.Location = new System.Drawing.Point(12, 97);
            this.chkSystemDate.Name = "chkSystemDate";
            this.chkSystemDate.Size = new System.Drawing.Size(400, 20);
            this.chkSystemDate.TabIndex = 2;
            this.chkSystemDate.Text = "Set the simulator to the system date when connecting";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Flight files folder (FS2004)";
            // 
            // txtFsfl
            // 
            this.txtFsfl.Location = new System.Drawing.Point(170, 127);
            this.txtFsfl.Name = "txtFsfl";
            this.txtFsfl.Size = new System.Drawing.Size(300, 20);
            this.txtFsfl.TabIndex = 4;
            // 
            // btnFsfl
            // 
            this.btnFsfl.Location = new System.Drawing.Point(476, 125);
            this.btnFsfl.Name = "btnFsfl";
            this.btnFsfl.Size = new System.Drawing.Size(70, 24);
            this.btnFsfl.TabIndex = 5;
            this.btnFsfl.Text = "Locate";
            this.btnFsfl.Click += new System.EventHandler(this.btnFsfl_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Simulator cfg file (FSX)";
            // 
            // txtFsxcfg
            // 
            this.txtFsxcfg.Location = new System.Drawing.Point(170, 157);
            this.txtFsxcfg.Name = "txtFsxcfg";
            this.txtFsxcfg.Size = new System.Drawing.Size(300, 20);
            this.txtFsxcfg.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 190);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Simulator folder";
            // 
            // txtFsexe
            // 
            this.txtFsexe.Location = new System.Drawing.Point(170, 187);
            this.txtFsexe.Name = "txtFsexe";
            this.txtFsexe.Size = new System.Drawing.Size(300, 20);
            this.txtFsexe.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(370, 225);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 25);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(461, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(560, 262);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkThousend);
            this.Controls.Add(this.chkSystemDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFsfl);
            this.Controls.Add(this.btnFsfl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFsxcfg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFsexe);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbKg;
        private System.Windows.Forms.RadioButton rbLbs;
        private System.Windows.Forms.CheckBox chkThousend;
        private System.Windows.Forms.CheckBox chkSystemDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFsfl;
        private System.Windows.Forms.Button btnFsfl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFsxcfg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFsexe;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
